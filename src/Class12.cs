/*
 * A DataGridView column type that holds three button images (normal, selected, pressed), a size
 * value and a font. Its constructor sets a Class13 cell as the template, so every cell created for
 * the column is a Class13 that reads the size and font back through its OwningColumn.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// 具有图形按钮的数据网格列(DataGridView中的列类型)
/// </summary>
class Class12 : DataGridViewColumn
{
    //用来显示默认图形(就是列的每一格显示的图片)
    private Image normalImage = null;

    //用来显示选中状态下的图形
    private Image selectedImage = null;

    //用来显示按下状态下的图形
    private Image clickedImage = null;

    //显示的图形的大小
    private Int32 imageSize = 0;

    /// <summary>
    /// Class13 reads this font's Size and Height to centre the cell text. The constructor sets it
    /// to a 9-point font, so it is only null before construction finishes.
    /// </summary>
    public Font font_0 = null;


    [Description("图形按下后的外观")]
    [Category("外观")]
    public Image Image_0
    {
        get
        {
            return this.clickedImage;
        }
        set
        {
            this.clickedImage = value;
        }
    }

    [Description("图形被选中的外观")]
    [Category("外观")]
    public Image Image_1
    {
        get
        {
            return this.selectedImage;
        }
        set
        {
            this.selectedImage = value;
        }
    }

    [Description("图形的默认外观")]
    [Category("外观")]
    public Image Image_2
    {
        get
        {
            return this.normalImage;
        }
        set
        {
            this.normalImage = value;
        }
    }

    [Description("图形的大小")]
    [Category("外观")]
    public Int32 Int32_0
    {
        get
        {
            return this.imageSize;
        }
        set
        {
            this.imageSize = value;
        }
    }

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="imageNormal">默认外观</param>
    /// <param name="imageSelet">选择外观</param>
    /// <param name="imageClicked">按下时的外观</param>
    /// <param name="intImgSize">点击操作的区域大小</param>
    public Class12(Image imageNormal, Image imageSelet, Image imageClicked, Int32 intImgSize)
    {
        this.Image_2 = imageNormal;
        this.Image_1 = imageSelet;
        this.Image_0 = imageClicked;
        // This writes the field directly, which has the same effect as setting Int32_0.
        this.imageSize = intImgSize;
        this.font_0 = new System.Drawing.Font("微软雅黑", 9F);
        // The grid clones CellTemplate for each new row, which is why every cell in this column is
        // a Class13.
        this.CellTemplate = new Class13();
    }
}
