using System.Drawing;
using System.Windows.Forms;

namespace IntelligentPlanning.CustomControls
{
    /// <summary>
    /// Notice ticker: ScrollText moves from right to left and starts again once it has passed.
    /// </summary>
    public class ScrollingText : UserControl
    {
        private readonly Timer timer_0 = new Timer();

        private string scrollText = "";

        private int offset = 0;

        public string ScrollText
        {
            get
            {
                return scrollText;
            }
            set
            {
                scrollText = value ?? "";
                offset = Width;
                Invalidate();
            }
        }

        public ScrollingText()
        {
            DoubleBuffered = true;
            timer_0.Interval = 30;
            timer_0.Tick += delegate
            {
                int textWidth = TextRenderer.MeasureText(scrollText, Font).Width;
                offset = (offset < -textWidth) ? Width : (offset - 1);
                Invalidate();
            };
            timer_0.Start();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, scrollText, Font, new Point(offset, (Height - Font.Height) / 2), ForeColor);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                timer_0.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
