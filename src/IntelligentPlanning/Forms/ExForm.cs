using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace IntelligentPlanning
{
    /// <summary>
    /// Base of the program's dialogs. On load the controls in ControlList take the skin font and
    /// the check boxes in CheckBoxList (drawn as flat buttons) take the skin hot colour.
    /// </summary>
    public class ExForm : Form
    {
        public List<Control> ControlList = new List<Control>();

        public List<CheckBox> CheckBoxList = new List<CheckBox>();

        public ExForm()
        {
            Font = new Font("Microsoft YaHei", 9f);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ShowInTaskbar = false;
        }

        protected override void OnLoad(EventArgs e)
        {
            foreach (Control control in ControlList)
            {
                control.Font = Font;
            }
            foreach (CheckBox checkBox in CheckBoxList)
            {
                checkBox.Cursor = Cursors.Hand;
                checkBox.FlatAppearance.MouseOverBackColor = Class11.GetHotColor();
            }
            base.OnLoad(e);
        }
    }
}
