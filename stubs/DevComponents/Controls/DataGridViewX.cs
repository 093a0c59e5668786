// Stand-in for the DotNetBar control suite (DevComponents): DataGridViewX, a DataGridView.
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class DataGridViewX : DataGridView
    {
        public bool SelectAllSignVisible { get; set; }
    }
}
