/*
 * A text cell that computes where its text should be drawn inside the owning Class12 column's
 * square area. The offsets use the column's size and font and a width estimate in which characters
 * taking two bytes in GB2312 count double.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// 自绘制的图形按钮列的单元格
/// </summary>
class Class13 : DataGridViewTextBoxCell
{
    #region 视图变量

    //当前图形组件的外观,图片
    private Image image = null;

    //当前图形元件的外观，按钮的形状
    private Rectangle buttonBounds;

    //判断是否按下按钮 
    private Boolean pressed = false;
    public Boolean bool_1 = false;
    #endregion

    #region 初始化
    /// <summary>
    /// 构造函数，初始化
    /// </summary>
    public Class13() : base()
    {
        pressed = false;
        bool_1 = false;
    }

    #endregion

    #region 函数重载

    public Int32 method_0()
    {
        // This gives the horizontal offset. For example, with size 40, value "ab" and font size 9:
        // 40/2 = 20, minus 2*9/2 = 9 gives 11, then plus (2-2) gives 11. It requires a Class12
        // owning column and a non-null Value.
        return Convert.ToInt32(method_2().Int32_0 / 2 - method_3(this.Value.ToString()) * method_2().font_0.Size / 2) + (method_3(this.Value.ToString()) - 2);
    }

    public Int32 method_1()
    {
        // This gives the vertical offset: half the size minus half the font line height, minus 1.
        // The halving of the size uses integer division.
        return Convert.ToInt32(method_2().Int32_0 / 2 - method_2().font_0.Height / 2) - 1;
    }

    /// <summary>
    /// 获取当前控件的DataGridViewImageButtonColumn
    /// </summary>
    /// <returns>当前控件的DataGridViewImageButtonColumn</returns>
    public Class12 method_2()
    {
        return this.OwningColumn as Class12;
    }

    public int method_3(string string_0)
    {
        int count = string_0.Length;
        for (int i = 0; i < string_0.Length; i++)
        {
            // Each character is encoded on its own, and a two-byte result adds one to the count.
            // For example, "ab中" counts 4.
            if (System.Text.Encoding.GetEncoding("gb2312").GetBytes((string_0.Substring(i, 1))).Length == 2)
            {
                count++;
            }
        }
        return count;
    }
    #endregion
}
