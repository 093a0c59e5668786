using System;
using System.Collections;
using DevComponents.DotNetBar.Controls;
using EPOS.Entity;
using ZXing;

namespace LabelPrinterV3
{
    /// <summary>
    /// The members of the label printer window that its pieces use but none declares: the
    /// placeholder map, the print field names, the per-jin units and the barcode-type handler.
    /// </summary>
    public partial class MainForm : BaseForm
    {
        /// <summary>
        /// Template placeholder (#品名#) → print field placeholder (#Name#); filled in OnLoad.
        /// </summary>
        private Hashtable allParamTable = new Hashtable();

        /// <summary>
        /// The print fields, each once: the grid column names and the clothing details.
        /// </summary>
        private static readonly string[] allParam = new string[]
        {
            "Name", "ProduceDate", "ValidDate", "ValidDays", "SalePrice", "VipPrice", "VipPrice2", "VipPrice3", "VipPrice4",
            "SpecialPrice", "SpecialPriceLimitDateDesc", "UnitName", "SpecName", "ProductArea", "BarCode", "ShortName",
            "BrandName", "SupplierNo", "SupplierName", "SubNo", "SpecCode", "safetyStandard", "executiveStandard",
            "shellFabric", "lining", "season", "colorSizeYear", "texture"
        };

        /// <summary>
        /// Units a weighed product's per-jin price can be shown in.
        /// </summary>
        private static readonly string[] allUnit = new string[] { "市斤", "斤" };

        /// <summary>
        /// Symbologies for a 条形码 label, per barcode length (any, 8, 13); 二维码 has only QR_CODE.
        /// </summary>
        private static readonly BarcodeFormat[] BARCODE_FORMATS = { BarcodeFormat.CODE_128, BarcodeFormat.CODE_39, BarcodeFormat.CODE_93, BarcodeFormat.CODABAR };
        private static readonly BarcodeFormat[] BARCODE8_FORMATS = { BarcodeFormat.EAN_8, BarcodeFormat.CODE_128, BarcodeFormat.CODE_39 };
        private static readonly BarcodeFormat[] BARCODE13_FORMATS = { BarcodeFormat.EAN_13, BarcodeFormat.CODE_128, BarcodeFormat.CODE_39 };
        private static readonly BarcodeFormat[] QRCODE_FORMATS = { BarcodeFormat.QR_CODE };

        /// <summary>
        /// 条码类型切换: fills the three format lists that printing parses back into BarcodeFormat.
        /// </summary>
        private void OnBarcodeTypeCheckedChanged(object sender, EventArgs e)
        {
            var checkBox = sender as CheckBoxX;
            if (checkBox == null || !checkBox.Checked)
            {
                return;
            }
            bool qrCode = checkBox == cbxBarcodeType2;
            cbxBarcodeFormat.DataSource = FormatNames(qrCode ? QRCODE_FORMATS : BARCODE_FORMATS);
            cbxBarcode8Format.DataSource = FormatNames(qrCode ? QRCODE_FORMATS : BARCODE8_FORMATS);
            cbxBarcode13Format.DataSource = FormatNames(qrCode ? QRCODE_FORMATS : BARCODE13_FORMATS);
            SaveDefaultSetting();
        }

        private static string[] FormatNames(BarcodeFormat[] formats)
        {
            return Array.ConvertAll(formats, f => f.ToString());
        }
    }
}
