/*
 * Converts lengths between millimetres, screen pixels and printer dots, taking one inch as 25.4
 * mm. The screen DPI is read once on first use and then cached; printer conversions take the
 * printer DPI as an argument. Results use the default Math.Round rule, which rounds an exact .5 to
 * the even neighbour.
 */
using System;
using System.Drawing;

namespace EPOS.Common
{
    /// <summary>
    /// 毫米、屏幕像素与打印机点数之间的换算
    /// </summary>
    public static class DpiUtils
    {
        /// <summary>
        /// 一英寸的毫米数
        /// </summary>
        private const double MM_PER_INCH = 25.4;

        /// <summary>
        /// 打印机默认字体(TSS24.BF2)半角字符的点宽
        /// </summary>
        private const int CHAR_DOTS = 12;

        /// <summary>
        /// Lazy computes the value once and shares it across threads. If no graphics context can be
        /// created, the 96 DPI fallback is kept for the life of the process.
        /// </summary>
        private static readonly Lazy<float> screenDpi = new Lazy<float>(() =>
        {
            try
            {
                using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero))
                {
                    return graphics.DpiX;
                }
            }
            catch (Exception)
            {
                // 无显示设备时按标准屏幕DPI计算
                return 96f;
            }
        });

        /// <summary>
        /// 当前屏幕的水平DPI
        /// </summary>
        private static float ScreenDpi
        {
            get { return screenDpi.Value; }
        }

        /// <summary>
        /// 毫米转屏幕像素
        /// </summary>
        public static int MillimetersToPixelsWidth(double millimeters)
        {
            return (int)Math.Round(millimeters / MM_PER_INCH * ScreenDpi);
        }

        /// <summary>
        /// 毫米转屏幕像素
        /// </summary>
        public static int MillimetersToPixelsWidth(decimal millimeters)
        {
            return MillimetersToPixelsWidth((double)millimeters);
        }

        /// <summary>
        /// 毫米转屏幕像素
        /// </summary>
        public static int MillimetersToPixelsWidth(int millimeters)
        {
            return MillimetersToPixelsWidth((double)millimeters);
        }

        /// <summary>
        /// 毫米转打印机点数
        /// </summary>
        public static int MillimetersToDots(int dpi, double millimeters)
        {
            // For example, 40 mm at 203 dpi is 40 / 25.4 * 203 = 319.7, rounded to 320 dots.
            return (int)Math.Round(millimeters / MM_PER_INCH * dpi);
        }

        /// <summary>
        /// 屏幕像素转打印机点数
        /// </summary>
        public static int PixelsToDots(int pixels, int dpi)
        {
            // For example, 151 px on a 96 DPI screen at 203 dpi gives 151 * 203 / 96 = 319.3,
            // rounded to 319 dots.
            return (int)Math.Round(pixels * dpi / ScreenDpi);
        }

        /// <summary>
        /// 打印机点数转屏幕像素
        /// </summary>
        public static int DotsToPixels(int dots, int dpi)
        {
            return (int)Math.Round(dots * ScreenDpi / dpi);
        }

        /// <summary>
        /// 指定宽度(毫米)内一行可打印的半角字符数
        /// </summary>
        public static int GetStrNumOneRow(int dpi, double millimeters)
        {
            // Integer division rounds down: 320 dots / 12 gives 26 characters.
            return MillimetersToDots(dpi, millimeters) / CHAR_DOTS;
        }
    }
}
