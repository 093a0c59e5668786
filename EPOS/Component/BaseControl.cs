using System.Windows.Forms;
using NLog;

namespace EPOS.Component
{
    /// <summary>
    /// 控件基类: the logger and the short notice shared by the program's panels.
    /// </summary>
    public class BaseControl : UserControl
    {
        protected static Logger logger = LogManager.GetCurrentClassLogger();

        protected readonly Logger LOGGER;

        public BaseControl()
        {
            LOGGER = LogManager.GetLogger(GetType().FullName);
        }

        /// <summary>
        /// 显示提示消息, closed by itself after timeout milliseconds.
        /// </summary>
        public void ShowToastNotify(Control owner, string msg, int timeout = 2000)
        {
            ToastNotify.Show(owner, msg, timeout);
        }
    }
}
