using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace IntelligentPlanning.Tests
{
	public class DialogTests
	{
		[Fact]
		public void FrmTimesInput_OkWritesTheEditedRowIntoOutValue()
		{
			var row = new ConfigurationStatus.TimesScheme(3);
			using (var form = new FrmTimesInput(row, false))
			{
				// Editing keeps the round number; only adding lets it be chosen.
				Assert.False(form.Nm_ID.Enabled);
				form.Nm_Times.Value = 8;
				form.Nm_YesAfter.Value = 1;
				form.Nm_NoAfter.Value = 4;
				form.Btn_Ok_Click(null, null);
				Assert.Equal(DialogResult.OK, form.DialogResult);
			}
			Assert.Same(row, FrmTimesInput.OutValue);
			Assert.Equal(new[] { 3, 8, 1, 4 }, new[] { row.ID, row.Times, row.YesAfter, row.NoAfter });
		}

		[Fact]
		public void FrmBatchEdit_OkSetsTheTickedSettingsOnTheOpenSchemesOnly()
		{
			Class11.configurationStatus_0 = new ConfigurationStatus(new List<string>()) { Lottery = new ConfigurationStatus.LotteryConfig { Group = ConfigurationStatus.LotteryGroup.GPSSC } };
			var open = new ConfigurationStatus.Scheme(false, "方案1", "定码轮换", "", false, false, false, "", "", "");
			var locked = new ConfigurationStatus.Scheme(false, "方案2", "定码轮换", "", true, false, false, "", "", "作者");
			Class11.scaccountData_0.SchemeDic.Clear();
			Class11.scaccountData_0.SchemeDic["方案1"] = open;
			Class11.scaccountData_0.SchemeDic["方案2"] = locked;
			using (var form = new FrmBatchEdit(open))
			{
				// A scheme whose content is hidden is not offered.
				Assert.Equal(new[] { "方案1" }, form.Ckl_Scheme.Items.Cast<string>());
				form.Ckb_BTPlan.Checked = true;
				form.Txt_BTPlan.Text = "1，3,9";
				form.Ckb_KSStop.Checked = true;
				form.Txt_KSStop.Text = "300";
				form.Btn_Ok_Click(null, null);
				Assert.Equal(DialogResult.OK, form.DialogResult);
			}
			Assert.Equal(new List<string> { "1", "3", "9" }, open.fnbase_0.BTPlanList);
			Assert.Equal(ConfigurationStatus.SCTimesType.Plan, open.fnbase_0.BTType);
			Assert.True(open.fnbase_0.KSStopSelect);
			Assert.Equal("300", open.fnbase_0.KSStopValue);
			Assert.NotEqual("300", locked.fnbase_0.KSStopValue);
		}
	}
}
