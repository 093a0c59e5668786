/*
 * Twelve printer brands with explicit values 0 to 11, so each number stays fixed if members are
 * reordered.
 */
namespace LabelPrinterV3
{
    /// <summary>
    /// 条码打印机品牌。名称显示在界面上并按名称保存；通用为 0，解析失败时即为通用。
    /// </summary>
    public enum PrinterBrandEnum
    {
        通用 = 0,
        TSC = 1,
        博思得 = 2,
        致明兴 = 3,
        立象PPLA = 4,
        立象PPLB = 5,
        新北洋 = 6,
        芝柯 = 7,
        臻codex = 8,
        爱普生 = 9,
        斑马 = 10,
        耐克斯ADSP = 11
    }
}
