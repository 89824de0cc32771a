using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static IntelligentPlanning.ConfigurationStatus;
using static IntelligentPlanning.Tests.BettingTests;

namespace IntelligentPlanning.Tests
{
	[Collection("Class11")]
	public class ShareBetsTests
	{
		private static string[] Records(string pExpect) => Class11.ptbase_0.QueryBetRecords(Class11.configurationStatus_0.Lottery.Type, DateTime.Now.AddMinutes(-5), DateTime.Now.AddMinutes(5), new List<string> { pExpect }).Where(t => t.Expect == pExpect).Select(t => t.Content).OrderBy(t => t).ToArray();

		/// <summary>A follower's window in 跟单投注, its follow choice kept under pSettings as FrmFollowBets keeps it.</summary>
		private static AutoBetsWindow Follower(string pID, string pPassword, params string[] pSettings)
		{
			AutoBetsWindow window = LoggedInWindow(pID, pPassword);
			Class11.scaccountData_0.Configuration.IsSendUserID = false;
			Call(window, "UpdateBetsTypePanel");
			Field<RadioButton>(window, "Rdb_ShareBets").Checked = true;
			for (int i = 0; i < pSettings.Length; i += 2)
			{
				Class1.smethod_13(Field<string>(window, "string_6"), pSettings[i], pSettings[i + 1]);
			}
			return window;
		}

		/// <summary>
		/// u1 bets a period with 共享投注; u3 (on u1's FollowUsers) runs its bet loop with u1's share code and asks
		/// before u1 has sent the plans, then follows them when they come; u4 follows by a ranking entry (方案排行)
		/// naming u1. Each bets the same numbers on the platform in the same period.
		/// </summary>
		[Fact]
		public void FollowBets_ByShareCodeOrRanking_BetThePlansTheSenderShared()
		{
			// The three accounts bet one 60 s period: start with a fresh one.
			if (DateTime.Now.Second > 5)
			{
				Thread.Sleep((61 - DateTime.Now.Second) * 1000);
			}
			AutoBetsWindow sender = LoggedInWindow();
			Call(sender, "UpdateBetsTypePanel");
			Field<RadioButton>(sender, "Rdb_ShareBets").Checked = true;
			AutoBets sent = BetOnePeriod(sender);
			Assert.Equal(2, sent.ShareBetsInfo.SendPlanList.Count);
			string[] numbers = sent.ShareBetsInfo.SendPlanList.Select(t => string.Join(",", t.GetPTNumberList(null))).ToArray();
			string ranking = string.Join(";", Class11.scaccountData_0.AppName, "", "u1", sent.LotteryID);
			WindowJobTests.Close(sender);

			AutoBetsWindow follower = Follower("u3", "pass789", "ShareCode", ShareBets.GetEncodeShareCode("u1"));
			// Each may hold bets of other tests in this period: the follow adds exactly the shared ones.
			string[] before = Records(sent.Expect);
			AutoBets follow = (AutoBets)Call(follower, "GetAutoBets", "");
			// No draw arrives meanwhile (the draw monitor ends): only the loop's own next try can catch the plans.
			WindowJobTests.Wait();
			Class11.class24_0.class14_0.bool_0 = true;
			Call(follower, "ToggleAutoBets", false);
			Wait(() => !string.IsNullOrEmpty(follow.ShareBetsInfo.FollowErrorHint));
			// u1's bet loop sends its plans now (as u1's copy of the program does, under u1's id).
			Class11.scaccountData_0.PTID = "u1";
			string hint = "";
			Assert.True(Class21.smethod_31(sent, sent.ShareBetsInfo.SendPlanList, ref hint), hint);
			Class21.smethod_32(sent, 2, true);
			Class11.scaccountData_0.PTID = "u3";
			Wait(() => follow.IsBetsYes);
			Call(follower, "StopAutoBets", follow);
			Class1.smethod_13(Field<string>(follower, "string_6"), "ShareCode", "");
			Assert.Equal(before.Concat(numbers).OrderBy(t => t), Records(sent.Expect));
			WindowJobTests.Close(follower);

			follower = Follower("u4", "pass000", "FollowSelect", "False", "FNPHSelect", "True", "FollowFNPHKey", ranking);
			before = Records(sent.Expect);
			Assert.Equal(sent.Expect, BetOnePeriod(follower).Expect);
			Class1.smethod_13(Field<string>(follower, "string_6"), "FollowSelect", "True");
			Class1.smethod_13(Field<string>(follower, "string_6"), "FNPHSelect", "False");
			Assert.Equal(before.Concat(numbers).OrderBy(t => t), Records(sent.Expect));
			WindowJobTests.Close(follower);
		}

		/// <summary>
		/// u1 uploads (上传) its two schemes of two kinds and a two-row times scheme; u3, with u1's share code, downloads
		/// them (下载) after clearing its own: the same names with the same text.
		/// </summary>
		[Fact]
		public void ShareSchemes_TheFollowersDownloadGetsTheSendersUploads()
		{
			AutoBetsWindow sender = LoggedInWindow();
			Class11.dictionary_15.Clear();
			Class11.list_7.Clear();
			Class11.dictionary_15["倍投1"] = new GJBTScheme(new List<TimesScheme> { new TimesScheme(1) { Times = 2 }, new TimesScheme(2) { Times = 6 } });
			Class11.list_7.Add("倍投1");
			Call(sender, "UpdateShareSchemePanel");
			WindowJobTests.Answer(() => Call(sender, "Ckb_ShareScheme_Checked", null, EventArgs.Empty));
			string[] Held() => Class11.list_8.Select(t => t + "=" + Class11.scaccountData_0.SchemeDic[t].GetFileValue(false, false)).Concat(Class11.list_7.Select(t => Class11.dictionary_15[t].GetFileValue())).ToArray();
			string[] sent = Held();
			WindowJobTests.Close(sender);

			AutoBetsWindow follower = Follower("u3", "pass789", "ShareCode", ShareBets.GetEncodeShareCode("u1"));
			Call(follower, "UpdateShareSchemePanel");
			WindowJobTests.Answer(() => Call(follower, "Ckb_ShareScheme_Checked", null, EventArgs.Empty));
			Class1.smethod_13(Field<string>(follower, "string_6"), "ShareCode", "");
			Assert.Equal(sent, Held());
			// The next windows would load them from their files.
			Call(follower, "ClearAllSchemes");
			WindowJobTests.Close(follower);
		}

		private static void Wait(Func<bool> pDone)
		{
			for (DateTime end = DateTime.Now.AddSeconds(20); !pDone() && DateTime.Now < end; Thread.Sleep(10))
			{
				Application.DoEvents();
			}
			Assert.True(pDone());
		}
	}
}
