// Stand-in for the DotNetBar control suite (DevComponents): the tab strip colour tables.
using System.Drawing;

namespace DevComponents.DotNetBar.Rendering
{
    public class SuperTabColorTable
    {
        public SuperTabLinearGradientColorTable Background { get; set; } = new SuperTabLinearGradientColorTable();
    }

    public class SuperTabLinearGradientColorTable
    {
        public Color[] Colors { get; set; } = new Color[0];
    }
}
