namespace LabelPrinterV3
{
    /// <summary>
    /// USB 打印所用的动态库
    /// </summary>
    public enum DynamicLibrary
    {
        通用打印模式 = 0,
        北洋打印机专用 = 1
    }
}
