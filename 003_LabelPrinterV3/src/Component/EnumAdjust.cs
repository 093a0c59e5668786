namespace LabelPrinterV3.Component
{
    /// <summary>
    /// What a mouse drag on a TextBoxExt does: nothing, resize (bottom-right corner) or move.
    /// </summary>
    internal enum EnumAdjust
    {
        Nothing,
        Size,
        Position
    }
}
