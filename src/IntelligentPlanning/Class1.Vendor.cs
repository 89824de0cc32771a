/*
 * Wraps the DES text cipher under the line-table names, parses a line table into named groups,
 * gives the watermark path in the data folder, and downloads advert images, optionally stamping
 * the watermark on them. The parse fills the caller's dictionary and returns the names in table
 * order. The image download adds to the caller's list and adds nothing when any step fails.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;

namespace IntelligentPlanning
{
    /// <summary>
    /// Vendor side: the line-table cipher, the line-table parse and the advert images.
    /// </summary>
    public static partial class Class1
    {
        /// <summary>
        /// 线路表加密（DES-CBC，密钥与 IV 取密钥前 8 字节，不足补 '0'；结果为 Base64），与 smethod_208 同一算法
        /// </summary>
        public static string Encrypt(string text, string key)
        {
            // Same output as smethod_208 for the same text and key, so text written by either can
            // be read by Decrypt.
            return smethod_208(text, key);
        }

        /// <summary>
        /// 线路表解密；不是该密钥加密的文本返回空
        /// </summary>
        public static string Decrypt(string text, string key)
        {
            return smethod_209(text, key);
        }

        /// <summary>
        /// 解析线路表：以空行分隔的块，每块首行 "ID 名称"，其后每行一条线路。按名称填入 pPTLineDic（先清空），
        /// 返回名称列表（表中顺序）。
        /// </summary>
        public static List<string> smethod_315(ref Dictionary<string, ConfigurationStatus.PTLine> pPTLineDic, string pValue)
        {
            List<string> list = new List<string>();
            pPTLineDic.Clear();
            ConfigurationStatus.PTLine pTLine = null;
            // CRLF is turned into LF first, so the blank lines that end a block are found in both
            // line-ending styles; a null table parses as empty.
            foreach (string item in (pValue ?? "").Replace("\r\n", "\n").Split('\n'))
            {
                string text = item.Trim();
                // A blank line closes the current block, so the next non-blank line starts a new
                // one.
                if (text == "")
                {
                    pTLine = null;
                }
                else if (pTLine == null)
                {
                    // The first line of a block builds the entry from its whole trimmed text; a
                    // later block with the same name replaces the dictionary entry, while the list
                    // keeps the name once at its first place.
                    pTLine = new ConfigurationStatus.PTLine(text);
                    pPTLineDic[pTLine.Name] = pTLine;
                    if (!list.Contains(pTLine.Name))
                    {
                        list.Add(pTLine.Name);
                    }
                }
                else
                {
                    // Lines after the header go to the current entry in file order.
                    pTLine.LineList.Add(text);
                }
            }
            return list;
        }

        /// <summary>
        /// 广告图片的水印图片（数据目录下的 Watermark.png；没有该文件时不加水印）
        /// </summary>
        public static string GetWatermarkImagePath()
        {
            return Path.Combine(GetDataDir(), "Watermark.png");
        }

        /// <summary>
        /// 下载图片 pUrl/pName 加入 pImageList；pWatermark 时在右下角叠加水印图片（文件存在时）。下载失败不加入。
        /// </summary>
        public static void smethod_174(ref List<Image> pImageList, string pUrl, string pWatermarkPath, string pName, bool pWatermark)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(pUrl.TrimEnd('/') + "/" + pName);
                request.Timeout = 10000;
                request.ReadWriteTimeout = 10000;
                using (WebResponse response = request.GetResponse())
                using (Stream stream = response.GetResponseStream())
                using (MemoryStream memory = new MemoryStream())
                {
                    stream.CopyTo(memory);
                    memory.Position = 0;
                    // The decoded image is copied into a new Bitmap because an image read from a
                    // stream needs that stream for its lifetime, and the memory stream is disposed
                    // at the end of this block.
                    Bitmap image = new Bitmap(Image.FromStream(memory));
                    if (pWatermark && !string.IsNullOrEmpty(pWatermarkPath) && File.Exists(pWatermarkPath))
                    {
                        using (Image mark = Image.FromFile(pWatermarkPath))
                        using (Graphics graphics = Graphics.FromImage(image))
                        {
                            // The mark is drawn at its own size with its bottom-right corner on
                            // the image's bottom-right corner.
                            graphics.DrawImage(mark, image.Width - mark.Width, image.Height - mark.Height, mark.Width, mark.Height);
                        }
                    }
                    // Only reached when download, decode and optional stamping all succeed; any
                    // exception skips the add.
                    pImageList.Add(image);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
