namespace LabelPrinterV3.Utils
{
    /// <summary>
    /// SerialPortExtension 的串口事件
    /// </summary>
    public delegate void SerialPortEventHandler(object sender, SerialPortEventArgs e);
}
