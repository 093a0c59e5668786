// Namespaces MainForm's pieces import (`using`) but take no type from. Each holds one internal
// marker so the namespace exists. (LabelPrinterV3.Task is left out on purpose: as a namespace it
// would hide System.Threading.Tasks.Task inside LabelPrinterV3.)

namespace LabelPrinterV3.Common.Ope
{
    internal static class NamespaceMarker
    {
    }
}

namespace LabelPrinterV3.DialogPages
{
    internal static class NamespaceMarker
    {
    }
}

namespace LabelPrinterV3.Dto
{
    internal static class NamespaceMarker
    {
    }
}

namespace LabelPrinterV3.ExportImportExcel
{
    internal static class NamespaceMarker
    {
    }
}

namespace LabelPrinterV3.Manager
{
    internal static class NamespaceMarker
    {
    }
}

namespace LabelPrinterV3.Printer
{
    internal static class NamespaceMarker
    {
    }
}

namespace LabelPrinterV3.Utils.Attributes
{
    internal static class NamespaceMarker
    {
    }
}

namespace LabelPrinterV3.ZImage
{
    internal static class NamespaceMarker
    {
    }
}
