using System;
using System.Collections;
using System.Collections.Generic;
using LabelPrinterV3.Entity;

namespace LabelPrinterV3.Api
{
    /// <summary>
    /// 条码打印机（BarcodePrinterFactory 按品牌返回）
    /// </summary>
    public interface IBarcodePrinter
    {
        /// <summary>
        /// 程序目录下是否有该品牌所需的组件
        /// </summary>
        bool CheckDll();

        /// <summary>
        /// 组件下载地址，空表示不支持在线安装
        /// </summary>
        string GetInstallUrl();

        /// <summary>
        /// 打印
        /// </summary>
        Tuple<bool, string> DoPrint(PrinterTemplate template, List<Hashtable> dataList, PrinterObject printer, Hashtable allParamTable);
    }
}
