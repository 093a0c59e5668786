// Namespaces InitDataForm imports (`using`) but takes no type from. Each holds one internal
// marker so the namespace exists.

namespace BarcodeScale.Core.Blls
{
    internal static class NamespaceMarker
    {
    }
}

namespace BarcodeScale.Core.Vo
{
    internal static class NamespaceMarker
    {
    }
}
