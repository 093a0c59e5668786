using System.Windows.Forms;

namespace BarcodeScale
{
    /// <summary>
    /// 主窗口。Placeholder so Program compiles; the start-up issue completes it (title bar,
    /// download, label printer, init data).
    /// </summary>
    public class DefaultTemplate : Form
    {
    }
}
