// Stand-in for the DotNetBar control suite (DevComponents): Office2007Form, a plain form.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class Office2007Form : Form
    {
        public bool EnableGlass { get; set; }
    }
}
