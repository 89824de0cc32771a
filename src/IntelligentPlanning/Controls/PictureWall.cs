using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace IntelligentPlanning.CustomControls
{
    /// <summary>
    /// Picture list of the configuration: shows the images in turn every few seconds; a click
    /// opens the link stored for the image shown (link i belongs to image i).
    /// </summary>
    public class PictureWall : PictureBox
    {
        private readonly Timer timer_0 = new Timer();

        private List<Image> imageList = new List<Image>();

        private List<string> linkList = new List<string>();

        private int index = 0;

        public PictureWall()
        {
            SizeMode = PictureBoxSizeMode.StretchImage;
            timer_0.Interval = 5000;
            timer_0.Tick += delegate
            {
                ShowImage(index + 1);
            };
        }

        public void LoadImageList(List<Image> pImageList, Dictionary<string, string> pLinkDic)
        {
            imageList = pImageList;
            linkList = pLinkDic.Values.ToList();
            ShowImage(0);
            timer_0.Enabled = imageList.Count > 1;
        }

        private void ShowImage(int pIndex)
        {
            if (imageList.Count == 0)
            {
                return;
            }
            index = pIndex % imageList.Count;
            Image = imageList[index];
            Cursor = (index < linkList.Count && linkList[index] != "") ? Cursors.Hand : Cursors.Default;
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (index < linkList.Count && linkList[index] != "")
            {
                Class1.smethod_170(linkList[index]);
            }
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
