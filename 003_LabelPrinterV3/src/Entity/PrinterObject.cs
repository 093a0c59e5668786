/*
 * Holds one printer's settings: identity, port type, driver mode, paper width, dpi, density,
 * sensor and black-mark lengths, barcode formats, and receipt extras such as cutting, beeping and
 * opening the cash box. Port parameters sit in a string dictionary keyed by the constants at the
 * top. Newtonsoft.Json writes and reads only the members marked JsonProperty, each under its short
 * key. Two objects count as equal when their port parameters, port type, name and id all match. No
 * other setting is compared.
 */
using EPOS.Template;

using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LabelPrinterV3.Entity
{
    /// <summary>
    /// 打印机实体
    /// </summary>
    [Serializable]
    [JsonObject(MemberSerialization.OptIn)]
    public class PrinterObject : IEquatable<PrinterObject>
    {
        /// <summary>
        /// Keys into Data. The constructor puts one default entry under each of these seven keys.
        /// </summary>
        public const string COM_PORT_NAME = "port";
        public const string COM_PORT_BAUD = "baud";
        public const string LPT_NAME = "lpt";
        public const string USB_PID = "pid";
        public const string USB_VID = "vid";
        public const string NET_IP_ADDRESS = "ip";
        public const string DRIVE_NAME = "drive";
        /// <summary>
        /// Gives a new printer an empty id and name, general print mode, 80 mm paper at 203 dpi,
        /// and default port values such as COM1 at 19200 baud, LPT1 and 127.0.0.1. As a result,
        /// Data exists and holds every key before other code reads it.
        /// </summary>
        public PrinterObject()
        {
            this.Id = "";
            this.Name = "";
            this.DynamicLibrary = DynamicLibrary.通用打印模式;
            this.PageWidth = 80;
            this.Dpi = 203;
            Dictionary<String, String> map = new Dictionary<string, string>();
            map.Add(PrinterObject.COM_PORT_NAME, "COM1");
            map.Add(PrinterObject.COM_PORT_BAUD, "19200");
            map.Add(PrinterObject.LPT_NAME, "LPT1");
            map.Add(PrinterObject.USB_PID, "0");
            map.Add(PrinterObject.USB_VID, "0");
            map.Add(PrinterObject.NET_IP_ADDRESS, "127.0.0.1");
            map.Add(PrinterObject.DRIVE_NAME, "None");
            // Data has no setter, so this is the only place the dictionary is assigned. When JSON
            // is read into the object, entries go into this existing dictionary because the
            // property cannot be replaced.
            this.Data = map;
            // Starts with a fresh EscPosCommand, so a new printer has command settings to edit
            // rather than null.
            this.EscPosCommand = new EscPosCommand();
        }
        /// <summary>
        /// 打印机端口类型
        /// </summary>
        [JsonProperty(PropertyName = "printerType")]
        public PrinterTypeEnum PrinterType { get; set; }
        /// <summary>
        /// 打印机ID
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }
        /// <summary>
        /// 打印机名称
        /// </summary>
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }
        /// <summary>
        /// 打印机品牌
        /// </summary>
        [JsonProperty(PropertyName = "brandName")]
        public string BrandName { get; set; }
        /// <summary>
        /// 打印机端口类型
        /// </summary>
        [JsonProperty(PropertyName = "port")]
        public PortType PortType { get; set; }
        /// <summary>
        /// 驱动程序
        /// </summary>
        [JsonProperty(PropertyName = "dynamic")]
        public DynamicLibrary DynamicLibrary { get; set; }
        /// <summary>
        /// 纸张宽度mm
        /// </summary>
        [JsonProperty(PropertyName = "width")]
        public int PageWidth { get; set; }
        /// <summary>
        /// 精度，一般203dpi
        /// </summary>
        [JsonProperty(PropertyName = "dpi")]
        public int Dpi { get; set; }
        /// <summary>
        /// 打印黑度
        /// </summary>
        [JsonProperty(PropertyName = "density")]
        public int Density { get; set; }
        /// <summary>
        /// 传感器类型
        /// </summary>
        [JsonProperty(PropertyName = "sensor")]
        public PrinterSensorTypeEnum Sensor { get; set; }
        /// <summary>
        /// 黑标到切割位长度
        /// </summary>
        [JsonProperty(PropertyName = "blackLineHeight")]
        public int BlackLineHeight { get; set; }
        /// <summary>
        /// 附加长度
        /// </summary>
        [JsonProperty(PropertyName = "blackAttachLength")]
        public int BlackAttachLength { get; set; }
        /// <summary>
        /// 配置参数
        /// </summary>
        [JsonProperty(PropertyName = "data")]
        public Dictionary<String, String> Data { get; }
        /// <summary>
        /// 打印机指令
        /// </summary>
        [JsonProperty(PropertyName = "command")]
        public EscPosCommand EscPosCommand { get; set; }
        /// <summary>
        /// 切纸
        /// </summary>
        [JsonProperty(PropertyName = "cutpager")]
        public bool CutPager { get; set; }
        /// <summary>
        /// 音频
        /// </summary>
        [JsonProperty(PropertyName = "beep")]
        public bool Beep { get; set; }
        /// <summary>
        /// 钱箱
        /// </summary>
        [JsonProperty(PropertyName = "cashbox")]
        public bool OpenCashbox { get; set; }
        /// <summary>
        /// 跳行数
        /// </summary>
        [JsonProperty(PropertyName = "feedBack")]
        public int FeedBackRow { get; set; }
        /// <summary>
        /// 上标签数
        /// </summary>
        [JsonProperty(PropertyName = "headerLines")]
        public int HeaderLines { get; set; }
        /// <summary>
        /// 下标签数
        /// </summary>
        [JsonProperty(PropertyName = "footerLines")]
        public int FooterLines { get; set; }
        /// <summary>
        /// 倒出物体(0:前后退纸,1:后退纸)，开始打印时的“回退”操作
        /// </summary>
        [JsonProperty(PropertyName = "bqxz")]
        public int Bqxz { get; set; }
        /// <summary>
        /// 提速（条码）
        /// </summary>
        [JsonProperty(PropertyName = "printDelay")]
        public decimal PrintDelay { get; set; } = 1;

        /// <summary>
        /// 条码类型
        /// </summary>
        [JsonProperty(PropertyName = "barcodeType")]
        public BarcodeTypeEnum BarcodeType { get; set; }

        /// <summary>
        /// 条码格式
        /// </summary>
        [JsonProperty(PropertyName = "barcodeFormat")]
        public string BarcodeFormat { get; set; }

        /// <summary>
        /// 13位条码格式
        /// </summary>
        [JsonProperty(PropertyName = "barcodeFormat13")]
        public string BarcodeFormat13 { get; set; }

        /// <summary>
        /// 8位条码格式
        /// </summary>
        [JsonProperty(PropertyName = "barcodeFormat8")]
        public string BarcodeFormat8 { get; set; }

        /// <summary>
        /// 配置数据库（POPKGTEMPCONFIG）
        /// </summary>
        [JsonProperty(PropertyName = "configData")]
        public Dictionary<string, string> ConfigData { get; set; }

        /// <summary>
        /// 比较对象
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Equals(PrinterObject other)
        {
            // Compares the port parameters first, then the three identity fields. A null argument
            // is never equal.
            if (other == null)
            {
                return false;
            }

            // Different key counts mean different port setups, so the per-key loop is skipped. Two
            // default printers both have seven keys and go on to the value check.
            if (this.Data.Keys.Count != other.Data.Keys.Count)
            {
                return false;
            }

            foreach (var key in this.Data.Keys)
            {
                // Values compare as ordinal, case-sensitive strings, so "com1" and "COM1", or
                // "19200" and " 19200", count as different.
                if (!this.Data[key].Equals(other.Data[key]))
                {
                    return false;
                }
            }

            // PortType, Name and Id must also match. Dpi, PageWidth, Density, barcode formats and
            // the remaining settings have no effect on equality, so two printers that differ only
            // in paper width are equal.
            if (this.PortType != other.PortType || this.Name != other.Name || this.Id != other.Id)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns Name, so anywhere the object is turned into text it shows the printer's name. A
        /// new object gives an empty string.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }

}
