/*
 * Resolves a printer implementation for a brand through BarcodePrinterFactory and then asks it for
 * an install URL, checks its required component, or hands it a print job. Every public method
 * returns a Tuple whose first item is success and whose second is a URL or a user-facing message.
 * Exceptions are caught, logged through the class logger and turned into a failed tuple, so
 * callers never see them. The two name lists are public, static and mutable, so they are shared by
 * the whole process.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LabelPrinterV3.Entity;
using LabelPrinterV3.Api;
using NLog;

namespace LabelPrinterV3.Utils
{
    public class BarcodePrinterUtils
    {
        /// <summary>
        /// Print item names held as a shared list; textBoxExt3 and textBoxExt1 appear here and in
        /// NeedNewLinePrintItemNames, so an item can be in both lists.
        /// </summary>
        public static List<string> NeedSplitPrintItemNames = new List<string>()
        {
            "textBoxExt3",//产品单号
            "textBoxExt1",//客户款号
        };

        /// <summary>
        /// A second shared list of print item names; unlike the first it also holds non-textBox
        /// keys such as colorSize_lining.
        /// </summary>
        public static List<string> NeedNewLinePrintItemNames = new List<string>()
        {
            "textBoxExt28",//设计**
            "textBoxExt6",//款名
            "textBoxExt1",//客户款号
            "textBoxExt3",//产品编号
            "colorSize_lining",//里料
            "colorSize_shellFabric",//面料
        };

        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// 获取安装地址
        /// </summary>
        /// <param name="brand"></param>
        /// <returns></returns>
        public static Tuple<bool, string> GetInstallUrl(PrinterBrandEnum brand)
        {
            try
            {
                IBarcodePrinter printer = BarcodePrinterFactory.GetPrinter(brand);
                // When the factory returns null, control falls through to the final return, so an
                // unsupported brand gets the same message as a thrown exception.
                if (printer != null)
                {

                    string url = printer.GetInstallUrl();
                    // A printer that yields a null or empty URL is reported as not supporting
                    // online installation, not as an error.
                    if (string.IsNullOrEmpty(url))
                    {
                        return new Tuple<bool, string>(false, "不支持在线安装");
                    }
                    return new Tuple<bool, string>(true, url);
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, "获取打印机安装地址异常");
            }
            return new Tuple<bool, string>(false, "获取打印机安装地址异常");
        }

        /// <summary>
        /// 检测打印机是否安装
        /// </summary>
        /// <param name="brand"></param>
        /// <returns></returns>
        public static Tuple<bool, string> CheckInstall(PrinterBrandEnum brand)
        {
            try
            {
                IBarcodePrinter printer = BarcodePrinterFactory.GetPrinter(brand);
                if (printer != null)
                {
                    // CheckDll decides installed or not; a null printer again falls through to the
                    // generic exception message below.
                    if (printer.CheckDll())
                    {
                        return new Tuple<bool, string>(true, "已安装");
                    }
                    else
                    {
                        return new Tuple<bool, string>(false, "未安装该打印机所需组件");
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, "检测打印机安装异常");
            }
            return new Tuple<bool, string>(false, "检测打印机安装异常");
        }

        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="brand">打印机品牌</param>
        /// <param name="printer">打印机</param>
        /// <returns></returns>
        public static Tuple<bool, string> DoPrint(PrinterBrandEnum brand, PrinterTemplate template, List<Hashtable> dataList, PrinterObject printer, Hashtable allParamTable)
        {
            // The preset success value is overwritten on every path below; it only records the
            // default shape of the result.
            Tuple<bool, string> ret = new Tuple<bool, string>(true, "打印完成");
            try
            {
                IBarcodePrinter printer1 = BarcodePrinterFactory.GetPrinter(brand);
                if (printer1 != null)
                {
                    // The component check runs before delegating, so the printer's own DoPrint is
                    // reached only when CheckDll returns true.
                    if (!printer1.CheckDll())
                    {
                        ret = new Tuple<bool, string>(false, "未安装该打印机所需组件，请先安装");
                    }
                    else
                    {
                        ret = printer1.DoPrint(template, dataList, printer, allParamTable);
                    }

                }
                else
                {
                    ret = new Tuple<bool, string>(false, "不支持的打印机");
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, "打印机打印异常");
                // Unlike the other two methods, the raw exception message is returned to the
                // caller instead of a fixed text.
                ret = new Tuple<bool, string>(false, ex.Message);
            }
            return ret;
        }
    }
}
