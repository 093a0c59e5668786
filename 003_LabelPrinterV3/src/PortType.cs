namespace LabelPrinterV3
{
    /// <summary>
    /// 打印机端口类型，以 "port" 保存在打印机配置中。
    /// </summary>
    public enum PortType
    {
        串口 = 0,
        并口 = 1,
        网口 = 2,
        USB = 3,
        驱动 = 4,
        None = 5
    }
}
