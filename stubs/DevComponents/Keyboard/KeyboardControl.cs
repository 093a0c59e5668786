// Stand-in for the DotNetBar control suite (DevComponents): the on-screen keyboard base control
// and its colour/renderer settings. It takes no focus, so the keys of a derived keyboard can type
// into the box that has it.
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Keyboard
{
    public class KeyboardControl : UserControl
    {
        public KeyboardControl()
        {
            SetStyle(ControlStyles.Selectable, false);
        }

        public VirtualKeyboardColorTable ColorTable { get; set; } = new VirtualKeyboardColorTable();

        public Renderer Renderer { get; set; }

        public bool IsTopBarVisible { get; set; } = true;
    }

    public class VirtualKeyboardColorTable
    {
        public Color BackgroundColor { get; set; }
        public Color DarkKeysColor { get; set; }
        public Color DownKeysColor { get; set; }
        public Color DownTextColor { get; set; }
        public Color KeysColor { get; set; }
        public Color LightKeysColor { get; set; }
        public Color PressedKeysColor { get; set; }
        public Color TextColor { get; set; }
        public Color ToggleTextColor { get; set; }
        public Color TopBarTextColor { get; set; }
    }

    public abstract class Renderer
    {
        public VirtualKeyboardColorTable ColorTable { get; set; }
    }

    public class FlatStyleRenderer : Renderer
    {
        public bool ForceAntiAlias { get; set; }
    }
}
