using System.Drawing;
using System.Windows.Forms;

namespace IntelligentPlanning.CustomControls
{
    /// <summary>
    /// Owner-drawn combo box: each item is drawn with the image of the same index from Images
    /// (when there is one) before its text.
    /// </summary>
    public class ImageComboBox : ComboBox
    {
        public ImageList Images { get; set; }

        /// <summary>
        /// Lets the user type part of a name and pick it from the matching items.
        /// </summary>
        public void SetSearchMode()
        {
            DropDownStyle = ComboBoxStyle.DropDown;
            AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            AutoCompleteSource = AutoCompleteSource.ListItems;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
            {
                int x = e.Bounds.X;
                if (Images != null && e.Index < Images.Images.Count)
                {
                    e.Graphics.DrawImage(Images.Images[e.Index], x, e.Bounds.Y, e.Bounds.Height, e.Bounds.Height);
                    x += e.Bounds.Height + 2;
                }
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font, new Point(x, e.Bounds.Y + 1), e.ForeColor);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}
