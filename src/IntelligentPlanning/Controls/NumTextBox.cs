using System.Windows.Forms;

namespace IntelligentPlanning
{
    /// <summary>
    /// Text box for numbers: only digits are typed in, plus a decimal point unless IsIntNum, and
    /// the characters listed in SkipChar.
    /// </summary>
    public class NumTextBox : TextBox
    {
        public bool IsIntNum { get; set; } = true;

        public string SkipChar { get; set; } = "";

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            bool allowed = char.IsDigit(c) || char.IsControl(c) || (!IsIntNum && c == '.' && !Text.Contains(".")) || (SkipChar != "" && SkipChar.IndexOf(c) >= 0);
            if (!allowed)
            {
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }
    }
}
