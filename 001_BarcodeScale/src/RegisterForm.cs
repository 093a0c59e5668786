using System.Windows.Forms;

namespace BarcodeScale
{
    /// <summary>
    /// 注册窗口。Placeholder so Program compiles; the start-up issue completes it (hosts
    /// RegistControl and closes with OK once registered).
    /// </summary>
    public class RegisterForm : Form
    {
    }
}
