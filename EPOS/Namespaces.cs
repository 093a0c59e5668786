// Namespaces the callers import (`using`) but take no type from. Each holds one internal
// marker so the namespace exists; EPOS, EPOS.Core, EPOS.Template and EPOS.Template.Widgets
// exist through their sub-namespaces.

namespace EPOS.Common.DB
{
    /// <summary>
    /// Static and internal, so it can be neither instantiated nor seen from other assemblies; it
    /// adds no usable member.
    /// </summary>
    internal static class NamespaceMarker
    {
    }
}

namespace EPOS.Common.XmlTools
{
    /// <summary>
    /// Every marker has the same simple name; no clash arises because each sits in a different
    /// namespace, giving distinct full names.
    /// </summary>
    internal static class NamespaceMarker
    {
    }
}

namespace EPOS.Common.Extension
{
    internal static class NamespaceMarker
    {
    }
}

namespace EPOS.Common.Sync
{
    internal static class NamespaceMarker
    {
    }
}

namespace EPOS.Common.Setting
{
    internal static class NamespaceMarker
    {
    }
}

namespace EPOS.Common.Forms
{
    internal static class NamespaceMarker
    {
    }
}

namespace EPOS.Common.Log
{
    internal static class NamespaceMarker
    {
    }
}

namespace EPOS.Common.Utils.HttpClient
{
    /// <summary>
    /// EPOS.Common.Utils already supplies IdWorkerUtils to Apis.cs, so this marker only has to
    /// create the HttpClient level beneath it.
    /// </summary>
    internal static class NamespaceMarker
    {
    }
}

namespace EPOS.Common.Utils.ObjectValidator
{
    internal static class NamespaceMarker
    {
    }
}

namespace EPOS.Common.Utils.UIUtil
{
    internal static class NamespaceMarker
    {
    }
}

namespace EPOS.Components
{
    internal static class NamespaceMarker
    {
    }
}

namespace EPOS.Core.Socket
{
    internal static class NamespaceMarker
    {
    }
}

namespace EPOS.Core.Task
{
    internal static class NamespaceMarker
    {
    }
}

namespace EPOS.Entity.BLL
{
    internal static class NamespaceMarker
    {
    }
}

namespace EPOS.Entity.Biz
{
    internal static class NamespaceMarker
    {
    }
}

namespace EPOS.Entity.Common
{
    internal static class NamespaceMarker
    {
    }
}

namespace EPOS.Entity.Constant
{
    internal static class NamespaceMarker
    {
    }
}

namespace EPOS.Entity.DataProcess
{
    internal static class NamespaceMarker
    {
    }
}

namespace EPOS.Entity.Download
{
    internal static class NamespaceMarker
    {
    }
}

namespace EPOS.Entity.Query
{
    internal static class NamespaceMarker
    {
    }
}

namespace EPOS.Entity.Request
{
    internal static class NamespaceMarker
    {
    }
}

namespace EPOS.Entity.Sale
{
    /// <summary>
    /// Removing a marker would leave its namespace undeclared unless some other type uses it, and a
    /// using directive for an undeclared namespace is a compile error.
    /// </summary>
    internal static class NamespaceMarker
    {
    }
}

namespace EPOS.Printer
{
    internal static class NamespaceMarker
    {
    }
}

namespace EPOS.Template.Forms
{
    internal static class NamespaceMarker
    {
    }
}

namespace EPOS.Template.Models
{
    internal static class NamespaceMarker
    {
    }
}

namespace EPOS.Template.Widgets.File
{
    internal static class NamespaceMarker
    {
    }
}
