using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace IntelligentPlanning
{
    /// <summary>
    /// Shows a plan's numbers read-only under the name of its play.
    /// </summary>
    public class FrmViewValue : ExForm
    {
        public RichTextBox Txt_Value;

        public Label Lbl_Play;

        public FrmViewValue(string pValue, ConfigurationStatus.PlayBase pPlayInfo)
        {
            Text = "查看内容";
            FormBorderStyle = FormBorderStyle.Sizable;
            ClientSize = new Size(420, 300);
            Lbl_Play = new Label { Text = "玩法：" + pPlayInfo.Play, Dock = DockStyle.Top, Height = 24, TextAlign = ContentAlignment.MiddleLeft };
            Txt_Value = new RichTextBox { Text = pValue, ReadOnly = true, Dock = DockStyle.Fill, BackColor = Color.White };
            Controls.Add(Txt_Value);
            Controls.Add(Lbl_Play);
            ControlList = new List<Control> { this };
        }
    }
}
