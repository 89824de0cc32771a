/*
 * Declares the enums and delegate types nested in the partial ConfigurationStatus class, with no
 * logic of its own. The enums name fixed choices, and the delegates fix callback signatures. Some
 * callbacks take no arguments; others carry an error and a name, an untyped info object, a string
 * list with a lottery value and a count, or a times list with its summary.
 */
namespace IntelligentPlanning
{
	using System;
	using System.Collections.Generic;

	public partial class ConfigurationStatus
	{
		/// <summary>
		/// Enum members get implicit values 0, 1, 2 and so on in declaration order. Inserting or
		/// reordering members therefore changes the number behind each name wherever a value is
		/// cast or stored as an integer.
		/// </summary>
		public enum ManageType
		{
			User,
			DL,
			PT
		}

		public enum TimeType
		{
			FW,
			DJS
		}

		public enum SchemeMode
		{
			QQHH,
			GHHH,
			ZHHH,
			LGNHH,
			LZNHH,
			JGNHH,
			JZNHH,
			ZHNHH,
			GHNHH,
			CBHH,
			QQG
		}

		public enum TimesType
		{
			GainRatio,
			GainFix,
			Sum,
			Free
		}

		public enum SchemeCHType
		{
			DMLH,
			GJDMLH,
			LRWCH,
			WJJH,
			SJCH,
			GJKMTM,
			YLCH,
			ZJCH,
			ZGCH,
			KMTM,
			GDQM,
			LHKMTM,
			NZJH,
			CJKMTM,
			ZHFNCH,
			ZHFNLT,
			JKKMTM
		}

		public enum ZGCHType
		{
			Latest,
			Fixed
		}

		public enum YLCHType
		{
			DaYu,
			XiaoYu,
			DaYuDeng,
			XiaoYuDeng,
			DengYu
		}

		public enum ZJCHType
		{
			Normal,
			Even,
			Odd
		}

		public enum SCTimesType
		{
			Plan,
			FN
		}

		public enum SCAccountType
		{
			FULL,
			Unknown
		}

		public enum SCUnitType
		{
			Yuan,
			Jiao,
			Fen,
			Li,
			Hao
		}

		public delegate void WebDataDelegate();

		public delegate void RemoveLoginLockDelegate(string pError, string pName);

		/// <summary>
		/// The info argument is typed as object, so each handler must cast it to the type it
		/// expects.
		/// </summary>
		public delegate void RefreshLSDataDelegate(object pInfo);

		public delegate void RefreshTJDataDelegate(object pInfo);

		public delegate void RefreshLSDataLaterDelegate();

		public delegate void RefreshListDelegate(List<string> pDataList, ConfigurationStatus.LotteryType pLottery, int pDataCount);

		public delegate void RefreshUserMainDelegate(bool RefreshData);

		public delegate void RefreshLoginHintDelegate();

		public delegate void SpeedLineLaterDelegate();

		public delegate void RefreshTJDataLaterDelegate();

		public delegate void RefreshFNPHLaterDelegate();

		public enum SchemeAuditState
		{
			AuditUpload,
			AuditRun,
			AuditYes,
			AuditNo
		}

		public enum SchemeAuditType
		{
			Template,
			Standard,
			Total,
			Single,
			Combination
		}

		public enum StopBetsType
		{
			Bets,
			AddFN
		}

		/// <summary>
		/// Receives the list of TimesData entries together with one TimesCount describing them.
		/// </summary>
		public delegate void TBToBTFNDelegate(List<ConfigurationStatus.TimesData> pTimesList, ConfigurationStatus.TimesCount pTimesInfo);
	}
}
