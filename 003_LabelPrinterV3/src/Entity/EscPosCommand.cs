using System;

namespace LabelPrinterV3.Entity
{
    /// <summary>
    /// 小票打印机的ESC/POS指令设置(打印机配置 "command")。标签打印不使用其内容，只随配置保存。
    /// </summary>
    [Serializable]
    public class EscPosCommand
    {
    }
}
