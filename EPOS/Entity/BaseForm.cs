using System.Windows.Forms;
using DevComponents.DotNetBar;
using EPOS.Component;
using NLog;

namespace EPOS.Entity
{
    /// <summary>
    /// 窗体基类: the logger, the short notice and the close step shared by the program's windows.
    /// </summary>
    public class BaseForm : Office2007Form
    {
        protected static Logger logger = LogManager.GetCurrentClassLogger();

        protected readonly Logger LOGGER;

        public BaseForm()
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

        /// <summary>
        /// 关闭窗体
        /// </summary>
        protected virtual void CloseForm()
        {
            Close();
        }
    }
}
