/*
 * Turns a printer brand value into a new IBarcodePrinter object of the matching class, so callers
 * choose a brand and get back the printer class that handles it. Every call builds a fresh
 * instance, and nothing is cached or shared between calls.
 */
using LabelPrinterV3;
namespace LabelPrinterV3.Api
{
    public class BarcodePrinterFactory
    {

        #region 获取实例
        /// <summary>
        /// 获取对象实例
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static IBarcodePrinter GetPrinter(PrinterBrandEnum type)
        {
            switch (type)
            {
                case PrinterBrandEnum.通用: return new CommonPrinter();
                case PrinterBrandEnum.TSC: return new TscPrinter();
                case PrinterBrandEnum.博思得: return new Postek();
                case PrinterBrandEnum.致明兴: return new Zmx();
                case PrinterBrandEnum.立象PPLA: return new LixiangPPLA();
                case PrinterBrandEnum.立象PPLB: return new LixiangPPLB();
                case PrinterBrandEnum.新北洋: return new XBYPrinter();
                // Any enum value outside the seven listed cases ends here, such as an integer cast
                // to the enum. It raises ArgumentException instead of returning null.
                default:
                    throw new System.ArgumentException("无效条码打印机品牌");
            }
        }

        #endregion




    }
}
