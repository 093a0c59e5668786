namespace LabelPrinterV3
{
    /// <summary>
    /// 纸张传感器类型。垂直间距感测器、黑标感测器的值即 TSC setup 的传感器代码（0 间距，1 黑标）。
    /// </summary>
    public enum PrinterSensorTypeEnum
    {
        垂直间距感测器 = 0,
        黑标感测器 = 1,
        连续纸张传感器 = 2,
        间隔传感器 = 3,
        黑标传感器 = 4,
        透射式传感器 = 5,
        反射式传感器 = 6,
        探孔传感器 = 7,
        黑标纸 = 8
    }
}
