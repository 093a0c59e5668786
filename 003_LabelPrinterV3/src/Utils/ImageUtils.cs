/*
 * Rotates a bitmap by whole degrees into a new bitmap just large enough to hold the rotated image.
 * The source is drawn centred on the new canvas under a rotation transform, and the caller owns
 * the returned bitmap.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace LabelPrinterV3.Utils
{
    public class ImageUtils
    {

        /// <summary>
        /// 图片旋转
        /// </summary>
        public static Bitmap Rotate(Bitmap b, int angle)
        {
            angle = angle % 360;

            //弧度转换
            double radian = angle * Math.PI / 180.0;
            double cos = Math.Cos(radian);
            double sin = Math.Sin(radian);

            //原图的宽和高
            int w = b.Width;
            int h = b.Height;
            // W and H are the bounding box of the rotated rectangle; for 100x50 at 90 degrees, W =
            // max(|0-50|, |0+50|) = 50 and H = 100, and taking the larger term keeps tiny floating
            // errors from truncating 50 to 49.
            int W = (int)(Math.Max(Math.Abs(w * cos - h * sin), Math.Abs(w * cos + h * sin)));
            int H = (int)(Math.Max(Math.Abs(w * sin - h * cos), Math.Abs(w * sin + h * cos)));

            //目标位图
            Bitmap bitmap = new Bitmap(W, H);
            bitmap.SetResolution(b.HorizontalResolution, b.VerticalResolution);
            Graphics g = Graphics.FromImage(bitmap);
            g.InterpolationMode = InterpolationMode.Bilinear;
            g.SmoothingMode = SmoothingMode.HighQuality;

            //计算偏移量
            Point Offset = new Point((W - w) / 2, (H - h) / 2);


            //构造图像显示区域：让图像的中心与窗口的中心点一致
            Rectangle rect = new Rectangle(Offset.X, Offset.Y, w, h);
            Point center = new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);

            g.TranslateTransform(center.X, center.Y);
            // GDI+ rotates clockwise for positive angles, so 360 - angle turns the image the other
            // way by angle degrees.
            g.RotateTransform(360 - angle);

            //恢复图像在水平和垂直方向的平移
            g.TranslateTransform(-center.X, -center.Y);
            g.DrawImage(b, rect);

            //重至绘图的所有变换
            g.ResetTransform();

            g.Save();
            g.Dispose();

            return bitmap;

        }
    }

}
