using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using IntelligentPlanning.CustomControls;
using Xunit;
using static IntelligentPlanning.ConfigurationStatus;

namespace IntelligentPlanning.Tests
{
	[Collection("Class11")]
	public class BettingTests
	{
		private static LotteryConfig UseLottery(string pID)
		{
			Class11.scaccountData_0 = new SCAccountData();
			Class11.configurationStatus_0 = new ConfigurationStatus(new List<string> { pID });
			Class11.configurationStatus_0.Lottery = Class11.configurationStatus_0.LotteryDic[pID];
			return Class11.configurationStatus_0.Lottery;
		}

		private static T Field<T>(object pOwner, string pName) => (T)pOwner.GetType().GetField(pName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pOwner);

		[Fact]
		public void JkKmtmEditor_SortsTypedNumbersWithoutEndlessRewrites()
		{
			UseLottery("TXFFC");
			Class11.ptbase_0 = new JALLAVIK();
			using (FNJKKMTMLine editor = new FNJKKMTMLine())
			{
				Class1.smethod_386(Field<ComboBox>(editor, "Cbb_PlayType"), new List<string> { "定位胆" });
				Class1.smethod_385(Field<ComboBox>(editor, "Cbb_PlayName"), "万位");
				RichTextBox box = Field<RichTextBox>(editor, "Txt_BetsValue");
				// Rewriting the text raised TextChanged without end (a stack overflow).
				box.Text = "1 3 2";
				Assert.Equal("3 2 1", box.Text);
			}
		}
	}
}
