using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using LabelPrinterV3.Entity;
using NLog;

namespace LabelPrinterV3.Api
{
    /// <summary>
    /// TSC 条码打印机：驱动端口由窗口经 TSCLIB_DLL 打印，其他端口以指令打印
    /// </summary>
    public class TscPrinter : IBarcodePrinter
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        public bool CheckDll()
        {
            try
            {
                return File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TSCLIB.dll"));
            }
            catch (Exception ex)
            {
                logger.Error(ex, "检查TSC条码打印机发生异常");
                return false;
            }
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
