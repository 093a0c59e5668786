// Stand-in for the BarcodeLib library (2.x API; not served by any registry here): only the members
// the label printer calls (Barcode with colours, label, sizes, RawData/AlternateLabel and
// Encode(TYPE, string); TYPE, AlignmentPositions, LabelPositions). The bar pattern itself is made
// by ZXing.Net's writers; this class only draws it into an image.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using ZXing;

namespace BarcodeLib
{
    /// <summary>
    /// 条码类型
    /// </summary>
    public enum TYPE
    {
        CODE128,
        CODE39,
        Codabar,
        CODE93,
        EAN13,
        EAN8,
        UPCA,
        UPCE
    }

    /// <summary>
    /// 条码在图片中的水平位置
    /// </summary>
    public enum AlignmentPositions
    {
        CENTER,
        LEFT
    }

    /// <summary>
    /// 条码下方文字的位置
    /// </summary>
    public enum LabelPositions
    {
        BOTTOMCENTER
    }

    /// <summary>
    /// 一维条码生成
    /// </summary>
    public class Barcode : IDisposable
    {
        private static readonly Dictionary<TYPE, BarcodeFormat> formats = new Dictionary<TYPE, BarcodeFormat>
        {
            { TYPE.CODE128, BarcodeFormat.CODE_128 },
            { TYPE.CODE39, BarcodeFormat.CODE_39 },
            { TYPE.Codabar, BarcodeFormat.CODABAR },
            { TYPE.CODE93, BarcodeFormat.CODE_93 },
            { TYPE.EAN13, BarcodeFormat.EAN_13 },
            { TYPE.EAN8, BarcodeFormat.EAN_8 },
            { TYPE.UPCA, BarcodeFormat.UPC_A },
            { TYPE.UPCE, BarcodeFormat.UPC_E }
        };

        public Color BackColor { get; set; } = Color.White;
        public Color ForeColor { get; set; } = Color.Black;
        public bool IncludeLabel { get; set; }
        public AlignmentPositions Alignment { get; set; } = AlignmentPositions.CENTER;
        public LabelPositions LabelPosition { get; set; } = LabelPositions.BOTTOMCENTER;
        public ImageFormat ImageFormat { get; set; } = ImageFormat.Jpeg;
        public Font LabelFont { get; set; } = new Font("Microsoft Sans Serif", 10, FontStyle.Bold);
        /// <summary>
        /// 图片宽度(像素)；设了 BarWidth 时由模块数 × BarWidth 决定
        /// </summary>
        public int Width { get; set; } = 300;
        public int Height { get; set; } = 150;
        /// <summary>
        /// 每个模块(最窄条)的像素宽度
        /// </summary>
        public int? BarWidth { get; set; }
        public string RawData { get; set; }
        /// <summary>
        /// 代替 RawData 显示在条码下方的文字
        /// </summary>
        public string AlternateLabel { get; set; }

        /// <summary>
        /// 按类型编码 data 并画成图片
        /// </summary>
        public Image Encode(TYPE type, string data)
        {
            RawData = data;
            var matrix = new MultiFormatWriter().encode(data, formats[type], 0, 1,
                new Dictionary<EncodeHintType, object> { { EncodeHintType.MARGIN, 0 } });
            int modules = matrix.Width;

            int moduleWidth = BarWidth.HasValue && BarWidth.Value > 0 ? BarWidth.Value : Math.Max(1, Width / modules);
            int width = BarWidth.HasValue && BarWidth.Value > 0 ? modules * moduleWidth : Math.Max(Width, modules);
            int height = Math.Max(1, Height);
            var bitmap = new Bitmap(width, height);
            using (var g = Graphics.FromImage(bitmap))
            using (var foreBrush = new SolidBrush(ForeColor))
            {
                g.Clear(BackColor);

                string label = AlternateLabel ?? data;
                int labelHeight = IncludeLabel ? (int)Math.Ceiling(g.MeasureString(label, LabelFont).Height) : 0;
                int barHeight = Math.Max(1, height - labelHeight);

                int barsWidth = modules * moduleWidth;
                int left = Alignment == AlignmentPositions.CENTER ? (width - barsWidth) / 2 : 0;
                for (int i = 0; i < modules; i++)
                {
                    if (matrix[i, 0])
                    {
                        g.FillRectangle(foreBrush, left + i * moduleWidth, 0, moduleWidth, barHeight);
                    }
                }

                if (IncludeLabel)
                {
                    // 文字居中于条下方(LabelPositions.BOTTOMCENTER)
                    var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Near };
                    int labelTop = height - labelHeight;
                    g.DrawString(label, LabelFont, foreBrush, new RectangleF(left, labelTop, barsWidth, labelHeight), format);
                }
            }
            return bitmap;
        }

        public void Dispose()
        {
        }
    }
}
