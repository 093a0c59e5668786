using System.Drawing;

namespace EPOS.Component.Properties
{
    /// <summary>
    /// 图片资源. The art is missing: each image is a blank (transparent) placeholder of its size.
    /// </summary>
    public static class Resources
    {
        public static Bitmap 关闭按钮2
        {
            get { return new Bitmap(32, 32); }
        }

        public static Bitmap 网络正常
        {
            get { return new Bitmap(24, 24); }
        }

        public static Bitmap 网络异常
        {
            get { return new Bitmap(24, 24); }
        }
    }
}
