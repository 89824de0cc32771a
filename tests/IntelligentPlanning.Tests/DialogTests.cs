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
	}
}
