namespace IntelligentPlanning
{
	public partial class ConfigurationStatus
	{
		/// <summary>
		/// 彩种大类. LoadLotteryConfig picks the play list and the code range by this value.
		/// </summary>
		public enum LotteryGroup
		{
			None,
			GPSSC,
			GPTD,
			GP11X5,
			GPPK10,
			PK6,
			GP3D,
			GPPC28,
			UpDown,
			LuckyHash,
			LuckyBaccarat,
			LuckyDragonTiger,
			TailBigSmall,
			TailSingleDouble,
			SumSingleDouble,
			Lucky28
		}

		/// <summary>
		/// 彩种. The lottery file gives each lottery its member by number (TypeIndex), so members
		/// keep their order.
		/// </summary>
		public enum LotteryType
		{
			CQSSC,
			TXFFC,
			QQFFC,
			TX5FC,
			TXTFC,
			HN5FC,
			HB5FC,
			HBLFC,
			MD2FC,
			A65FC,
			TWSSC,
			WMTWSSC,
			JNDSSC,
			LFDJSSC,
			TRX15SSC,
			LSWJSOTXFFC,
			NEWETHLFFC,
			BA5FC,
			BALFC,
			BABTC5FC,
			BABTCLFC,
			BAETH5FC,
			BAETHLFC,
			BAL1FC,
			BA11X5,
			BAL3F11X5,
			BAL5F11X5,
			BAPK10,
			BA5FPK10,
			BAL1F3D,
			BAL3F3D,
			BAL5F3D,
			BINGOPC28,
			JNDPC28,
			JNDTD,
			GEO35,
			CHASH1FC,
			CHASH3FC,
			CHASH5FC,
			ETHL1FC,
			ETHL3FC,
			ETHL5FC,
			ETHLHFC,
			ETHL11X5,
			ETHL3F11X5,
			ETHL5F11X5,
			ETHLFF3D,
			ETHL3F3D,
			ETHL5F3D,
			ETHLHFPK10,
			SHYLFFC,
			SHYL3FC,
			SHYLFF11X5,
			SHYL5F11X5,
			SHYL3FPK10,
			SUNDGGFFC,
			SUNDSGFFC,
			SUNDCA5,
			SUNDGR5,
			SUNDKT4,
			SUNDMLT5,
			SUNDMXG,
			SUNDSL5,
			SUNDUS4,
			SUND5FPK10,
			TRXHFC,
			TRX11X5,
			TRX3F11X5,
			TRX5F11X5,
			TRX1F3D,
			TRX3F3D,
			TRX5F3D,
			TRXHF3D,
			TRXPK10,
			TRXHFPK10,
			V6HASHFFC,
			V6HASH3FC,
			V6HASH5FC,
			V6HASHHFC,
			V6TRXFFC,
			V6TRX3FC,
			V6TRX5FC,
			V6TRXHFC,
			V8BAL3FC,
			V8BAL5FC,
			V8ETHL5FPK10,
			VR1FC,
			VR5FC,
			VR1F11X5,
			VR5F11X5,
			VR1F3D,
			VR5F3D,
			VR1FPK10,
			VR5FPK10,
			XYFTPK10
		}

		/// <summary>
		/// 软件类型 (the brand a build runs as; Class11.appType_0).
		/// </summary>
		public enum AppType
		{
			CXGGJ, TCYLGJ, JFYLGJ, ZCMGJ, ALGJGJ, BHGJ, BHYLGJ, BKCGJ, BLGJ, BLMGJ, BMGJ, BMYXGJ, BNGJ, BWTGJ, BYYLGJ,
			CAIHGJ, CAITTGJ, CBLGJ, CHYLGJ, CLYLGJ, CSCGJ, CTXGJ, CXCPGJ, CYYLGJ, DAZGJ, DF2GJ, DPCGJ, DQGJ, DYGJ, EHZGJ,
			FCGJ, FEICGJ, FHYLGJ, FLCGJ, FNYXGJ, FXYLGJ, GJUEGJ, GJYLGJ, GNYLGJ, HANYGJ, HCAIGJ, HCYLGJ, HCZXGJ, HDYLGJ,
			HENDGJ, HENRGJ, HHYLGJ, HKCGJ, HMEIGJ, HMIGJ, HONDGJ, HRCP, HTXGJ, HUIY2GJ, HYUNGJ, HZGJ, JBPGJ, JCLM3, JCXGJ,
			JCZXGJ, JDGJ, JDYLGJ, JINDGJ, JLGJ, JXINGJ, KXYLGJ, KYYLGJ, LDYLGJ, LHLM, LINDGJ, LMHGJ, LYSGJ, LYYLGJ, MCGJ,
			MDLM, MJYLGJ, MSYLGJ, MTYLGJ, MZCGJ, NBGJ, NHMEIGJ, NRLM, OEGJ, OpenData, QFGJ, QFZXGJ, QJCGJ, QQGJ, QQTGJ,
			RDYLGJ, SIJIGJ, SLTHGJ, SSHCGJ, SYAOGJ, SYYLGJ, TAGJ, TAIYGJ, TIYUGJ, TTYGJ, TYGJ, UT8GJ, VBYLGJ, WCGJ,
			WFYLGJ, WHCGJ, XDBGJ, XGANGJ, XGLLGJ, XHHCGJ, XINCGJ, XQYLGJ, XTYLGJ, XWYLGJ, YBGJ, YDGJ, YFENG, YGYLGJ,
			YHGJ, YHSGGJ, YRYLGJ, YSENGJ, ZBEIGJ, ZBYLGJ, ZDZXGJ, ZLJGJ, ZXGJ, ZYLGJ, ZZJT
		}

		/// <summary>
		/// 投注来源: own scheme, shared (sent) plans, followed plans, ranking follow (方案排行, also named
		/// CloudBets), master follow (方案大师, also named RelayBets) and CG bets.
		/// </summary>
		public enum BetsType
		{
			FNBets,
			SendBets,
			FollowBets,
			const_3,
			const_4,
			CGBets,
			CloudBets = const_3,
			RelayBets = const_4
		}

		/// <summary>
		/// 翻倍方式: 不中翻倍 (double on a miss), 中翻倍 (double on a hit), 不中循环翻倍.
		/// </summary>
		public enum FBType
		{
			BZFB,
			ZFB,
			BZXCFB
		}

		/// <summary>
		/// 开某投某换号规则: 正投 / 反投 / 正反投 / 反正投.
		/// </summary>
		public enum KMTMMode
		{
			ZT,
			FT,
			ZFT,
			FZT
		}

		/// <summary>
		/// 投注监控模式: 一直监控 / 首次开奖监控.
		/// </summary>
		public enum JKMode
		{
			YZJK,
			SCKJ
		}

		/// <summary>
		/// 号码组合方式: 直选 (each position 0-9, order kept) / 排序 (distinct codes, order kept).
		/// </summary>
		public enum CombinaType
		{
			ZX,
			PX
		}

		/// <summary>
		/// 盈亏走势 source.
		/// </summary>
		public enum BetsYKZS
		{
			AppGain,
			PTGain
		}
	}
}
