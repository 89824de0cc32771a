using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace IntelligentPlanning
{
	public partial class ConfigurationStatus
	{
		/// <summary>
		/// The vendor's configuration of the app, downloaded as JSON ("Configuration").
		/// </summary>
		public class AppConfiguration
		{
			public string AppTag = "";

			public string WebUrl = "";

			public string UpdateWebUrl = "";

			public string QQ = "";

			public string ScrollText = "";

			public string BackColor = "";

			public string ForeColor = "";

			public string HotColor = "";

			public string DefaultFore = "";

			public string BeaBackColor = "";

			public string BeaForeColor = "";

			public string BeaHotColor = "";

			public string BetsBeginHint = "";

			public string BetsEndHint = "";

			public string FollowFNDSHint = "";

			/// <summary>
			/// Key of the scheme, plan and share-code encryption.
			/// </summary>
			public string FNEncryptKey = "";

			/// <summary>
			/// Scheme files may come encrypted with FNEncryptKey (read side).
			/// </summary>
			public bool Boolean_0 = false;

			/// <summary>
			/// Schemes are exported with the CJ header (write side).
			/// </summary>
			public bool Boolean_1 = false;

			public bool IsFNEncryptID = false;

			public bool IsSendUserID = false;

			public bool IsHideMNBets = false;

			public bool IsHideFNPHID = false;

			public bool DLShowFNPHID = false;

			public bool IsSpeedLine = true;

			/// <summary>
			/// The 360 lotteries are offered.
			/// </summary>
			public bool FBSskPermissions = false;

			public bool QuickOpen = false;

			public bool DownMore = false;

			public bool OpenXYPT = false;

			public bool OpenHMBG = false;

			public bool PTLoginCountSort = false;

			public bool LotteryLoginCountSort = false;

			/// <summary>
			/// Login needs no platform account.
			/// </summary>
			public bool bool_0 = false;

			/// <summary>
			/// 方案排行 is open.
			/// </summary>
			public bool bool_5 = false;

			public int HidePTLoginCount = 0;

			public int FNUsed = 0;

			public int MaxSharePlanCount = 0;

			public string ImageLink = "";

			public Dictionary<string, string> ImageLinkDic = new Dictionary<string, string>();

			public Dictionary<string, string> FNPHImageLinkDic = new Dictionary<string, string>();

			[Newtonsoft.Json.JsonIgnore]
			public List<Image> ImageList = new List<Image>();

			[Newtonsoft.Json.JsonIgnore]
			public List<Image> FNPHImageList = new List<Image>();

			public List<string> LotteryList = new List<string>();

			public List<string> SkipLotteryNameList = new List<string>();

			public List<string> SkipPTNameList = new List<string>();

			public List<string> XYPTNameList = new List<string>();

			public List<string> CXGLMNameList = new List<string>();

			/// <summary>
			/// Platforms offered at login.
			/// </summary>
			public List<string> list_0 = new List<string>();

			/// <summary>
			/// LotteryType name → the platform's lottery id.
			/// </summary>
			public Dictionary<string, string> LotteryPlatformMapping = new Dictionary<string, string>();

			/// <summary>
			/// Lottery id → the name shown.
			/// </summary>
			public Dictionary<string, string> LotteryRenameDic = new Dictionary<string, string>();
		}

		/// <summary>
		/// 历史数据 request: one scheme replayed over the stored draws.
		/// </summary>
		public class LSData
		{
			public string LotteryName;

			public string LotteryID;

			public bool IsBJ;

			public DateTime Date;

			public int LSBJTypeIndex;

			public bool BJExpectSelect;

			public int BJExpectValue;

			public ConfigurationStatus.Scheme SchemeInfo;

			/// <summary>
			/// The result goes to the window's grid (else into ViewList).
			/// </summary>
			public bool RefreshControl = false;

			public List<ConfigurationStatus.LSDataView> ViewList = new List<ConfigurationStatus.LSDataView>();
		}

		/// <summary>
		/// One row of 历史数据: a group's next codes and its run lengths.
		/// </summary>
		public class LSDataView
		{
			public string ZuKey = "";

			public string Value = "";

			public bool IsBJ = false;

			public string LZExpect = "";

			/// <summary>
			/// 昨日最大连挂.
			/// </summary>
			public string string_0 = "";

			public string LGExpect = "";

			public string PerExpect = "";

			public string TodayExpect = "";

			public string YesterdayExpect = "";

			public string WeekExpect = "";

			/// <summary>
			/// The leading number of a run text ("12" or "12期"); 0 when there is none.
			/// </summary>
			public static int GetNum(string pValue)
			{
				string text = new string((pValue ?? "").TakeWhile(char.IsDigit).ToArray());
				return (text == "") ? 0 : Convert.ToInt32(text);
			}
		}

		/// <summary>
		/// 统计 request.
		/// </summary>
		public class TJData
		{
			public string LotteryName;

			public string LotteryID;

			public string FNName;

			public double Prize;

			public bool IsReset;

			public DateTime StartDate;

			public DateTime EndDate;

			public string StartTime;

			public string EndTime;

			public bool TimeSelect;

			public ConfigurationStatus.LSData lsdata_0;
		}

		/// <summary>
		/// 统计 per day (or 合计).
		/// </summary>
		public class TJDataView1
		{
			public string Date;

			public int BetsCount;

			public int YesCount;

			public int NoCount;

			public double MaxYL;

			public double MaxKS;

			public double XZMoney;

			public double Gain;

			public int MaxLC;

			public int ZRCount;

			/// <summary>
			/// 炸号 number → "group|firstTime-lastTime|startRow-endRow".
			/// </summary>
			public Dictionary<string, string> ZRDic = new Dictionary<string, string>();

			public TJDataView1(string pDate)
			{
				this.Date = pDate;
			}

			public string ZRValue
			{
				get
				{
					List<string> list = new List<string>();
					foreach (string value in this.ZRDic.Values)
					{
						list.Add(value.Split('|')[1]);
					}
					return string.Join(",", list.ToArray());
				}
			}
		}

		/// <summary>
		/// 统计 per draw.
		/// </summary>
		public class TJDataView2
		{
			public string Date;

			public string Time;

			public string Expect;

			public List<string> CodeList = new List<string>();

			public double Gain1;

			public double Gain2;

			public double Gain3;

			public Dictionary<string, ConfigurationStatus.SCPlan> ValueDic = new Dictionary<string, ConfigurationStatus.SCPlan>();
		}
	}
}
