using System.Drawing;

namespace LabelPrinterV3.Properties
{
    /// <summary>
    /// 图片资源. The art is missing: each image is a blank (transparent) placeholder of its size.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap checkbox_checked
        {
            get { return new Bitmap(16, 16); }
        }

        internal static Bitmap 复选_未选中
        {
            get { return new Bitmap(16, 16); }
        }

        internal static Bitmap 单选_选中
        {
            get { return new Bitmap(16, 16); }
        }

        internal static Bitmap 单选_未选中
        {
            get { return new Bitmap(16, 16); }
        }
    }
}
