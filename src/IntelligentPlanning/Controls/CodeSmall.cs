using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace IntelligentPlanning.CustomControls
{
    /// <summary>
    /// Draws the latest draw's numbers as small coloured balls, one per code, left to right.
    /// </summary>
    public abstract class CodeBallLine : UserControl
    {
        private List<string> codeList = new List<string>();

        protected CodeBallLine()
        {
            DoubleBuffered = true;
            Font = new Font("Microsoft YaHei", 9f, FontStyle.Bold);
            Size = new Size(300, 30);
        }

        protected abstract Color GetCodeColor(int pCode);

        public void LoadOpenData(List<string> pCodeList)
        {
            codeList = pCodeList.ToList();
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            int size = Math.Min(Height - 2, 26);
            for (int i = 0; i < codeList.Count; i++)
            {
                Rectangle rect = new Rectangle(2 + i * (size + 3), (Height - size) / 2, size, size);
                int code;
                int.TryParse(codeList[i], out code);
                using (Brush brush = new SolidBrush(GetCodeColor(code)))
                {
                    e.Graphics.FillEllipse(brush, rect);
                }
                TextRenderer.DrawText(e.Graphics, codeList[i], Font, rect, Color.White, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }
    }

    /// <summary>
    /// PK10 draw: ten balls 01-10, each number in its own colour.
    /// </summary>
    public class PK_CodeSmall : CodeBallLine
    {
        private static readonly Color[] CodeColors = new Color[]
        {
            Color.Gold, Color.DodgerBlue, Color.DimGray, Color.DarkOrange, Color.DarkTurquoise,
            Color.BlueViolet, Color.DarkGray, Color.Red, Color.Maroon, Color.Green
        };

        protected override Color GetCodeColor(int pCode)
        {
            return (pCode >= 1 && pCode <= CodeColors.Length) ? CodeColors[pCode - 1] : Color.SteelBlue;
        }
    }

    /// <summary>
    /// PK6 draw: numbers 01-49 coloured by their red, blue or green wave.
    /// </summary>
    public class PK6CodeSmall : CodeBallLine
    {
        private static readonly int[] RedCodes = new int[] { 1, 2, 7, 8, 12, 13, 18, 19, 23, 24, 29, 30, 34, 35, 40, 45, 46 };

        private static readonly int[] BlueCodes = new int[] { 3, 4, 9, 10, 14, 15, 20, 25, 26, 31, 36, 37, 41, 42, 47, 48 };

        protected override Color GetCodeColor(int pCode)
        {
            if (RedCodes.Contains(pCode))
            {
                return Color.Red;
            }
            return BlueCodes.Contains(pCode) ? Color.RoyalBlue : Color.ForestGreen;
        }
    }
}
