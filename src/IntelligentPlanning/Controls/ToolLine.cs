using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace IntelligentPlanning.CustomControls
{
    /// <summary>
    /// Base of the tool tabs: the inputs in saveControlList (values) and saveOptionList (combo
    /// boxes) are loaded from the registry when the tab is first shown and saved by
    /// SaveControlInfoByReg, under the window's DlgConfig path plus this control's Name.
    /// </summary>
    public class ToolLine : UserControl
    {
        protected List<Control> saveControlList = new List<Control>();

        protected List<Control> saveOptionList = new List<Control>();

        private string regConfigPath = "";

        public ToolLine()
        {
            Font = new Font("Microsoft YaHei", 9f);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            regConfigPath = "software\\GARVERIA\\CXGGJ\\DlgConfig\\" + Class11.AppCnName + "\\" + (Name != "" ? Name : GetType().Name);
            Class1.smethod_1(saveControlList, regConfigPath);
            Class1.smethod_3(saveOptionList, regConfigPath);
        }

        public void SaveControlInfoByReg()
        {
            // A tab never shown has nothing loaded, so there is nothing to save.
            if (regConfigPath != "")
            {
                Class1.smethod_0(saveControlList, regConfigPath);
                Class1.smethod_2(saveOptionList, regConfigPath);
            }
        }

        protected T Add<T>(T pControl, int pX, int pY, int pWidth = 0) where T : Control
        {
            pControl.Location = new Point(pX, pY);
            if (pWidth > 0)
            {
                pControl.Width = pWidth;
            }
            Controls.Add(pControl);
            return pControl;
        }

        protected Label AddLabel(string pText, int pX, int pY)
        {
            return Add(new Label { Text = pText, AutoSize = true }, pX, pY + 3);
        }

        protected Button AddButton(string pText, int pX, int pY, EventHandler pClick)
        {
            Button button = Add(new Button { Text = pText, Height = 26 }, pX, pY, 90);
            button.Click += pClick;
            return button;
        }

        protected static EgvGridView NewGrid(List<string> pHeaderList)
        {
            EgvGridView grid = new EgvGridView { ReadOnly = true, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            List<int> typeList = new List<int>();
            List<int> widthList = new List<int>();
            List<bool> flagList = new List<bool>();
            foreach (string header in pHeaderList)
            {
                typeList.Add(1);
                widthList.Add(60);
                flagList.Add(true);
            }
            grid.method_0(typeList, pHeaderList, widthList, flagList, flagList.ConvertAll(flag => false), null);
            return grid;
        }
    }
}
