using System.Collections.Generic;
using Xunit;
using static IntelligentPlanning.ConfigurationStatus;

namespace IntelligentPlanning.Tests
{
	/// <summary>
	/// The vendor side against the vendor stand-in test.sh runs: the settings probe, the line table,
	/// the app configuration and the cloud calls of Class21.
	/// </summary>
	public class VendorTests
	{
		private static void AtVendor(string pUserID)
		{
			Class11.string_3648 = StandIn.VendorUrl;
			Class11.matchUrl = "";
			Class11.scaccountData_0 = new SCAccountData { ID = pUserID, PTID = pUserID };
		}

		[Fact]
		public void Probe_LineTable_AndConfiguration_ComeFromTheVendor()
		{
			AtVendor("u1");
			// The probe answers, so the base stands (no fallback list: it is not in MultiSettingUrl).
			Assert.Equal(StandIn.VendorUrl, Class11.GetSettingBaseUrl());
			string text = HttpHelper.GetWebData(Class11.smethod_18(""), "");
			string plain = Class1.Decrypt(text, AppInfo.PtKey);
			Assert.Equal(text, Class1.Encrypt(plain, AppInfo.PtKey));
			Dictionary<string, PTLine> lines = new Dictionary<string, PTLine>();
			Assert.Contains("示例平台18", Class1.smethod_315(ref lines, plain));
			Assert.Contains(StandIn.PlatformUrl, lines["示例平台18"].LineList);
			Class11.LoadAppConfiguration();
			Assert.Equal("欢迎使用示例平台18挂机，本地演示环境。", Class11.scaccountData_0.Configuration.ScrollText);
			Assert.Contains("TXFFC", Class11.scaccountData_0.Configuration.LotteryList);
		}

		[Fact]
		public void SharedSchemes_ReachTheFollowersOnTheAllowListOnly()
		{
			AtVendor("u1");
			Assert.True(Class21.smethod_42());
			Assert.True(Class21.smethod_40("SSC", "方案共享", "KMTM", "定位胆万位", "value-1"));
			Assert.True(Class21.smethod_41(1, 0));
			AtVendor("u2");
			Assert.Contains("u2", Class21.GetFollowUserList("u1").Split(','));
			string message = "", xml = "";
			int gk = 0, gj = 0;
			Assert.True(Class21.smethod_43("u1", ShareBets.GetEncodeShareCode("u1"), ref message, ref gk, ref gj), message);
			Assert.Equal(1, gk);
			Assert.True(Class21.smethod_44("SSC", "u1", 0, ref message, ref xml), message);
			Assert.Contains("方案共享", xml);
			// Not on u1's list: the window refuses with "您不在上级允许的清单中！", the vendor too.
			AtVendor("u9");
			Assert.DoesNotContain("u9", Class21.GetFollowUserList("u1").Split(','));
			Assert.False(Class21.smethod_43("u1", ShareBets.GetEncodeShareCode("u1"), ref message, ref gk, ref gj));
		}

		[Fact]
		public void LoginReport_ShowsUpInTheCounts()
		{
			AtVendor("u1");
			Class11.ptbase_0 = Class11.jallavik;
			Class11.ptbase_0.PTName = "示例平台18";
			Dictionary<string, int> before = Class21.smethod_48();
			Class21.smethod_49("u1");
			before.TryGetValue("示例平台18", out int count);
			Assert.Equal(count + 1, Class21.smethod_48()["示例平台18"]);
		}
	}
}
