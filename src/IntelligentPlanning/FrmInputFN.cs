/*
 * Lets the user pick one scheme name in a dialog whose title depends on pIsAdd. On load it
 * collects the names of schemes whose Boolean_0 is false and whose name is not in the caller's
 * exclusion list, then fills the combo box with them. Confirming accepts the text only if it is
 * one of those names: it stores it in the static OutValue and returns OK, otherwise it shows a
 * message and the dialog stays open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace IntelligentPlanning
{
    public class FrmInputFN : ExForm
    {
        /// <summary>
        /// Static, so its value outlives the dialog; it is written only on a valid confirm, so
        /// after Cancel it still holds the previous result.
        /// </summary>
        public static string OutValue;
        private Panel Pnl_Bottom;
        private Label Lbl_FNName;
        private CheckBox Ckb_Cancel;
        private CheckBox Ckb_Ok;
        private Button button1;
        private Panel Pnl_Top;
        private CustomControls.ImageComboBox Cbb_FNName;
        public List<string> FNNameList = new List<string>();
        public List<string> ZHFNNameList = new List<string>();
        private System.ComponentModel.IContainer components = null;

        public FrmInputFN(List<string> pZHFNNameList, bool pIsAdd)
        {
            InitializeComponent();
            ControlList = new List<Control>() { this };
            CheckBoxList = new List<CheckBox>() { Ckb_Ok, Ckb_Cancel };
            Cbb_FNName.SetSearchMode();

            Text = pIsAdd ? "添加方案" : "修改方案";
            // The reference is kept as passed, and Load reads it later.
            ZHFNNameList = pZHFNNameList;
        }

        private void FrmInputFN_Load(object sender, EventArgs e)
        {
            FNNameList.Clear();
            foreach (string item in Class11.scaccountData_0.SchemeDic.Keys)
            {
                ConfigurationStatus.Scheme scheme = Class11.scaccountData_0.SchemeDic[item];
                string name = scheme.Name;
                // Example: schemes A, B and C with B flagged and C excluded leave only A.
                if (!scheme.Boolean_0 && !ZHFNNameList.Contains(name))
                {
                    FNNameList.Add(name);
                }
            }
            Class1.smethod_329(FNNameList);
            Class1.smethod_386(Cbb_FNName, FNNameList);
        }

        private void Ckb_Ok_Click(object sender, EventArgs e)
        {
            string text = Cbb_FNName.Text;
            // An exact, case-sensitive match is required, so empty text is rejected too.
            if (!FNNameList.Contains(text))
            {
                Class1.smethod_55($"【{text}】输入错误，请重新设置！", true, MessageBoxIcon.Asterisk, "");
                return;
            }
            OutValue = text;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// button1 is the form's AcceptButton, so pressing Enter takes this path to the same
        /// validation.
        /// </summary>
        private void Ckb_Ok_Click2(object sender, EventArgs e)
        {
            Ckb_Ok_Click(sender, e);
        }

        private void Ckb_Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            Lbl_FNName = new System.Windows.Forms.Label();
            Pnl_Bottom = new System.Windows.Forms.Panel();
            Ckb_Cancel = new System.Windows.Forms.CheckBox();
            Ckb_Ok = new System.Windows.Forms.CheckBox();
            Pnl_Top = new System.Windows.Forms.Panel();
            button1 = new System.Windows.Forms.Button();
            Cbb_FNName = new CustomControls.ImageComboBox();
            Pnl_Bottom.SuspendLayout();
            Pnl_Top.SuspendLayout();
            SuspendLayout();
            // 
            // Lbl_FNName
            // 
            Lbl_FNName.AutoSize = true;
            Lbl_FNName.Location = new System.Drawing.Point(7, 14);
            Lbl_FNName.Name = "Lbl_FNName";
            Lbl_FNName.Size = new System.Drawing.Size(68, 17);
            Lbl_FNName.TabIndex = 11;
            Lbl_FNName.Text = "选择方案：";
            // 
            // Pnl_Bottom
            // 
            Pnl_Bottom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            Pnl_Bottom.Controls.Add(Ckb_Cancel);
            Pnl_Bottom.Controls.Add(Ckb_Ok);
            Pnl_Bottom.Controls.Add(button1);
            Pnl_Bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            Pnl_Bottom.Location = new System.Drawing.Point(0, 46);
            Pnl_Bottom.Name = "Pnl_Bottom";
            Pnl_Bottom.Size = new System.Drawing.Size(304, 35);
            Pnl_Bottom.TabIndex = 10;
            // 
            // Ckb_Cancel
            // 
            Ckb_Cancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            Ckb_Cancel.Appearance = System.Windows.Forms.Appearance.Button;
            Ckb_Cancel.AutoCheck = false;
            Ckb_Cancel.FlatAppearance.BorderSize = 0;
            Ckb_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            Ckb_Cancel.Image = IntelligentPlanning.Properties.Resources.CancelRound;
            Ckb_Cancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            Ckb_Cancel.Location = new System.Drawing.Point(238, 4);
            Ckb_Cancel.Name = "Ckb_Cancel";
            Ckb_Cancel.Size = new System.Drawing.Size(60, 25);
            Ckb_Cancel.TabIndex = 159;
            Ckb_Cancel.Text = "取消";
            Ckb_Cancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            Ckb_Cancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            Ckb_Cancel.UseVisualStyleBackColor = true;
            Ckb_Cancel.Click += Ckb_Cancel_Click;
            // 
            // Ckb_Ok
            // 
            Ckb_Ok.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            Ckb_Ok.Appearance = System.Windows.Forms.Appearance.Button;
            Ckb_Ok.AutoCheck = false;
            Ckb_Ok.FlatAppearance.BorderSize = 0;
            Ckb_Ok.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            Ckb_Ok.Image = IntelligentPlanning.Properties.Resources.OkRound;
            Ckb_Ok.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            Ckb_Ok.Location = new System.Drawing.Point(172, 4);
            Ckb_Ok.Name = "Ckb_Ok";
            Ckb_Ok.Size = new System.Drawing.Size(60, 25);
            Ckb_Ok.TabIndex = 158;
            Ckb_Ok.Text = "确定";
            Ckb_Ok.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            Ckb_Ok.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            Ckb_Ok.UseVisualStyleBackColor = true;
            Ckb_Ok.Click += Ckb_Ok_Click;
            // 
            // button1
            // 
            button1.Location = new System.Drawing.Point(241, 50);
            button1.Name = "button1";
            button1.Size = new System.Drawing.Size(60, 25);
            button1.TabIndex = 157;
            button1.Text = "button";
            button1.Click += Ckb_Ok_Click2;
            // 
            // Pnl_Top
            // 
            Pnl_Top.Controls.Add(Cbb_FNName);
            Pnl_Top.Controls.Add(Lbl_FNName);
            Pnl_Top.Dock = System.Windows.Forms.DockStyle.Fill;
            Pnl_Top.Location = new System.Drawing.Point(0, 0);
            Pnl_Top.Name = "Pnl_Top";
            Pnl_Top.Size = new System.Drawing.Size(304, 46);
            Pnl_Top.TabIndex = 164;
            // 
            // Cbb_FNName
            // 
            Cbb_FNName.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            Cbb_FNName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            Cbb_FNName.FormattingEnabled = true;
            Cbb_FNName.Location = new System.Drawing.Point(81, 11);
            Cbb_FNName.Name = "Cbb_FNName";
            Cbb_FNName.Size = new System.Drawing.Size(209, 24);
            Cbb_FNName.TabIndex = 164;
            // 
            // FrmInputFN
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(304, 81);
            Controls.Add(Pnl_Top);
            Controls.Add(Pnl_Bottom);
            AcceptButton = button1;
            MaximizeBox = true;
            MinimizeBox = true;
            Name = "FrmInputFN";
            Load += new System.EventHandler(FrmInputFN_Load);
            Pnl_Bottom.ResumeLayout(false);
            Pnl_Top.ResumeLayout(false);
            Pnl_Top.PerformLayout();
            ResumeLayout(false);
        }
    }
}
