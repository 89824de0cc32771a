/*
 * Edits one super "open some, bet some" scheme. SetControlValue copies a
 * ConfigurationStatus.FNCJKMTM into the controls, and GetControlValue builds a new one from them;
 * when a check fails it returns null with the reason in pError. Both start with the base line's
 * SetBaseValue or GetBaseValue, which handle the fields every scheme shares. Cbb_KCPlayType drives
 * Cbb_KCPlayName through Cbb_KCPlayType_SelectedIndexChanged, so the type has to be set before the
 * name.
 */
using System;
using System.Windows.Forms;

namespace IntelligentPlanning.CustomControls
{
    /// <summary>
    /// Editor of the super "open some, bet some" scheme (FNCJKMTM): the play the draw is checked
    /// with (its type, name, RX hit range and positions), the numbers that must open under it,
    /// and the numbers then bet with the scheme's own play.
    /// </summary>
    public class FNCJKMTMLine : FNBaseLine
    {
        private ComboBox Cbb_KCPlayType;
        private ComboBox Cbb_KCPlayName;
        private NumTextBox Txt_KCRXZJ;
        private NumTextBox Txt_KCRXWZ;
        private TextBox Txt_KCValue;
        private RichTextBox Txt_BetsValue;

        public FNCJKMTMLine()
            : base("超级开某投某", 215)
        {
            AddControl(Pnl_Main, NewLabel("开出类型："), 3, 8);
            Cbb_KCPlayType = AddControl(Pnl_Main, NewComboBox(), 80, 5, 110);
            // Hooked in the constructor, before any value is loaded, so the type chosen in
            // SetControlValue also reaches the handler.
            Cbb_KCPlayType.SelectedIndexChanged += Cbb_KCPlayType_SelectedIndexChanged;
            AddControl(Pnl_Main, NewLabel("开出玩法："), 200, 8);
            Cbb_KCPlayName = AddControl(Pnl_Main, NewComboBox(), 277, 5, 110);
            AddControl(Pnl_Main, NewLabel("中几=中："), 3, 43);
            Txt_KCRXZJ = AddControl(Pnl_Main, NewNumTextBox(true, ",-", "1-10"), 80, 40, 110);
            AddControl(Pnl_Main, NewLabel("开出位置："), 200, 43);
            Txt_KCRXWZ = AddControl(Pnl_Main, NewNumTextBox(true, ",", ""), 277, 40, 110);
            AddControl(Pnl_Main, NewLabel("开出号码："), 3, 78);
            Txt_KCValue = AddControl(Pnl_Main, new TextBox(), 80, 75, 430);
            AddControl(Pnl_Main, NewLabel("投注号码："), 3, 113);
            Txt_BetsValue = AddControl(Pnl_Main, new RichTextBox { ScrollBars = RichTextBoxScrollBars.Vertical }, 80, 110, 430);
            Txt_BetsValue.Height = 100;
        }

        private void Cbb_KCPlayType_SelectedIndexChanged(object sender, EventArgs e)
        {
            Class1.smethod_386(Cbb_KCPlayName, Class1.smethod_288(Cbb_KCPlayType.Text));
            // The first entry of the rebuilt list is selected, so the name shown belongs to the
            // new type's list.
            Cbb_KCPlayName.SelectedIndex = 0;
        }

        public void SetControlValue(ConfigurationStatus.FNBase pInfo)
        {
            SetBaseValue(pInfo);
            ConfigurationStatus.FNCJKMTM fNCJKMTM = (ConfigurationStatus.FNCJKMTM)pInfo;
            // The type list is loaded from Class11.dictionary_14 first, and only then is the saved
            // type chosen.
            Class1.smethod_386(Cbb_KCPlayType, Class1.smethod_187(Class11.dictionary_14));
            Class1.smethod_385(Cbb_KCPlayType, fNCJKMTM.cjkmtm.CJKMTMKCPlayType);
            // The name is set after the type. If choosing the type changes the selection, the
            // handler rebuilds the names and selects the first one, which would overwrite a name
            // set earlier.
            Class1.smethod_385(Cbb_KCPlayName, fNCJKMTM.cjkmtm.CJKMTMKCPlayName);
            Txt_KCRXZJ.Text = fNCJKMTM.cjkmtm.CJKMTMKCRXZJ;
            // ',' is passed both here and when GetControlValue turns the text back into
            // CJKMTMKCRXWZList, so both directions use the same separator.
            Txt_KCRXWZ.Text = Class1.smethod_99(fNCJKMTM.cjkmtm.CJKMTMKCRXWZList, ",");
            Txt_KCValue.Text = fNCJKMTM.cjkmtm.CJKMTMKCValue;
            Txt_BetsValue.Text = fNCJKMTM.cjkmtm.CJKMTMBetsValue;
        }

        public ConfigurationStatus.FNCJKMTM GetControlValue(ref string pError)
        {
            // Declared as FNBase because GetBaseValue takes it by ref. The scheme object is
            // created here so the shared fields land in it, and the cast below expects it to still
            // be an FNCJKMTM.
            ConfigurationStatus.FNBase pInfo = new ConfigurationStatus.FNCJKMTM();
            if (!GetBaseValue(ref pInfo, ref pError))
            {
                return null;
            }
            ConfigurationStatus.FNCJKMTM fNCJKMTM = (ConfigurationStatus.FNCJKMTM)pInfo;
            fNCJKMTM.cjkmtm.CJKMTMKCPlayType = Cbb_KCPlayType.Text;
            fNCJKMTM.cjkmtm.CJKMTMKCPlayName = Cbb_KCPlayName.Text;
            fNCJKMTM.cjkmtm.CJKMTMKCRXZJ = Txt_KCRXZJ.Text;
            fNCJKMTM.cjkmtm.CJKMTMKCRXWZList = Class1.smethod_88(Txt_KCRXWZ.Text, ",");
            // Trimmed so that a value made only of spaces counts as empty in the check below.
            fNCJKMTM.cjkmtm.CJKMTMKCValue = Txt_KCValue.Text.Trim();
            // The bet text passes through Class1.smethod_144 with the current PlayInfo before the
            // empty check, so that check tests the result and not the raw box text.
            fNCJKMTM.cjkmtm.CJKMTMBetsValue = Class1.smethod_144(Txt_BetsValue.Text, PlayInfo, true);
            // The fields are filled before the checks run, but every failure returns null, so a
            // half-checked object never leaves this method.
            if (fNCJKMTM.cjkmtm.CJKMTMKCValue == "")
            {
                pError = "请输入开出的号码！";
                Txt_KCValue.Focus();
                return null;
            }
            if (fNCJKMTM.cjkmtm.CJKMTMBetsValue == "")
            {
                pError = "请输入投注的号码！";
                Txt_BetsValue.Focus();
                return null;
            }
            string pError2 = "";
            // pError2 starts empty, so any text BetContentValidate leaves in it means the bets
            // failed. The test uses the play's CodeCount and Play.
            Class1.BetContentValidate(fNCJKMTM.cjkmtm.CJKMTMBetsValue, PlayInfo.CodeCount, Play, ref pError2);
            if (pError2 != "")
            {
                pError = pError2;
                Txt_BetsValue.Focus();
                return null;
            }
            return fNCJKMTM;
        }
    }
}
