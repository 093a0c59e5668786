/*
 * Data shapes for a saved label template. A PrinterTemplate pairs one PrinterControl with a list
 * of PrinterContent items. The PrinterControl holds label-wide layout: use, column count and
 * lengths, paper size, barcode size, margins, and the border and name-wrapping flags. Each
 * PrinterContent is one placed element with position, size, font, rotation, scale factors, type,
 * name and text. Only members marked JsonProperty are written or read, under the keys given.
 */
using EPOS.Entity;
using EPOS.Template;

using Newtonsoft.Json;

using System;
using System.Collections.Generic;

namespace LabelPrinterV3.Entity
{
    /// <summary>
    /// Serializable also lets .NET formatters that check this attribute, such as the binary
    /// formatter, handle the type.
    /// </summary>
    [Serializable]
    [JsonObject(MemberSerialization.OptIn)]
    public class PrinterTemplate
    {
        /// <summary>
        /// 分类属性对象
        /// </summary>
        [JsonProperty(PropertyName = "control")]
        public PrinterControl Control { get; set; }

        /// <summary>
        /// 属性列表
        /// </summary>
        [JsonProperty(PropertyName = "contentList")]
        public List<PrinterContent> ContentList { get; set; }
    }


    //打印机属性
    [Serializable]
    [JsonObject(MemberSerialization.OptIn)]
    public class PrinterControl
    {
        /// <summary>
        /// Under OptIn, the plain fields LabelColumnNum, LabelRowLength and LabelColumnLength are
        /// serialized just like the properties, because they also carry JsonProperty.
        /// </summary>
        [JsonProperty(PropertyName = "labelType")]
        public LabelTypeEnum LabelType { get; set; }            // 标签用途
        [JsonProperty(PropertyName = "labelColumnNum")]
        public int LabelColumnNum;       // 标签格式
        [JsonProperty(PropertyName = "labelRowLength")]
        public decimal LabelRowLength;   // 标签格式
        [JsonProperty(PropertyName = "labelColumnLength")]
        public decimal LabelColumnLength;// 标签格式
        [JsonProperty(PropertyName = "bqWidth")]
        public decimal BqWidth { get; set; }    // 标签纸宽度
        [JsonProperty(PropertyName = "bqHeight")]
        public decimal BqHeight { get; set; }    // 标签纸高度
        [JsonProperty(PropertyName = "barcodeLineWidth")]
        public decimal BarcodeLineWidth { get; set; }    // 条码线宽度
        [JsonProperty(PropertyName = "barcodeHeight")]
        public decimal BarcodeHeight { get; set; }    // 条码高度
        [JsonProperty(PropertyName = "leftPadding")]
        public int LeftPadding { get; set; }        // 左边距
        [JsonProperty(PropertyName = "topPadding")]
        public int TopPadding { get; set; }         // 上边距
        [JsonProperty(PropertyName = "printBorder")]
        public bool PrintBorder { get; set; }       // 不打印实线框
        [JsonProperty(PropertyName = "productNameNewLine")]
        public bool ProductNameNewLine { get; set; }

    }

    //打印机内容
    [Serializable]
    [JsonObject(MemberSerialization.OptIn)]
    public class PrinterContent
    {
        [JsonProperty(PropertyName = "x")]
        public int X { get; set; }
        [JsonProperty(PropertyName = "y")]
        public int Y { get; set; }
        /// <summary>
        /// 调整宽度
        /// </summary>
        [JsonProperty(PropertyName = "width")]
        public int Width { get; set; }// 调整宽度

        /// <summary>
        /// This key is written as "Height" with a capital H, unlike the lower-case keys around it.
        /// Anything that reads the JSON by exact key must use that spelling.
        /// </summary>
        [JsonProperty(PropertyName = "Height")]
        public int Height { get; set; }// 调整高度
        [JsonProperty(PropertyName = "font")]
        public FontEntity Font { get; set; }
        /// <summary>
        /// Rotation is kept as text rather than a number, so the code that reads it decides how to
        /// interpret the value.
        /// </summary>
        [JsonProperty(PropertyName = "rotation")]
        public string Rotation { get; set; }
        [JsonProperty(PropertyName = "x_multiplication")]
        public int X_multiplication { get; set; }
        [JsonProperty(PropertyName = "y_multiplication")]
        public int Y_multiplication { get; set; }
        [JsonProperty(PropertyName = "type")]
        public string Type { get; set; }
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }
        [JsonProperty(PropertyName = "text")]
        public string Text { get; set; }
    }
}
