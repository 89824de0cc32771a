using System;
using System.Drawing;
using System.Windows.Forms;

namespace IntelligentPlanning
{
    /// <summary>
    /// Small "working" window with a running bar; its button raises ButtonClick so the owner can
    /// stop the work.
    /// </summary>
    public class FrmRunProgress : Form
    {
        public event EventHandler ButtonClick;

        public FrmRunProgress(string pText)
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            ControlBox = false;
            Font = new Font("Microsoft YaHei", 9f);
            ClientSize = new Size(260, 80);
            Controls.Add(new Label { Text = pText, AutoSize = true, Location = new Point(12, 10) });
            Controls.Add(new ProgressBar { Style = ProgressBarStyle.Marquee, Location = new Point(12, 40), Size = new Size(160, 22) });
            Button button = new Button { Text = "取消", Location = new Point(182, 38), Size = new Size(66, 26) };
            button.Click += delegate (object sender, EventArgs e)
            {
                ButtonClick?.Invoke(this, e);
            };
            Controls.Add(button);
        }
    }
}
