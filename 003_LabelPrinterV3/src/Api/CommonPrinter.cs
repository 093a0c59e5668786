using System;
using System.Collections;
using System.Collections.Generic;
using LabelPrinterV3.Entity;

namespace LabelPrinterV3.Api
{
    /// <summary>
    /// 通用条码打印机：窗口按端口以指令打印（PrinterUtils），不需要品牌组件
    /// </summary>
    public class CommonPrinter : IBarcodePrinter
    {
        public bool CheckDll()
        {
            return true;
        }

        public string GetInstallUrl()
        {
            return string.Empty;
        }

        public Tuple<bool, string> DoPrint(PrinterTemplate template, List<Hashtable> dataList, PrinterObject printer, Hashtable allParamTable)
        {
            return new Tuple<bool, string>(false, "不支持的打印机");
        }
    }
}
