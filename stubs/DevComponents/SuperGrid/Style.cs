// Stand-in for the DotNetBar control suite (DevComponents): the SuperGrid visual style objects.
// They hold what the designer and the theme code set; the grid reads the selected-cell colours
// and the column alignment.
using System.Drawing;

namespace DevComponents.DotNetBar.SuperGrid.Style
{
    public enum Alignment { NotSet, MiddleLeft, MiddleCenter, MiddleRight }

    public enum Tbool { NotSet, True, False }

    public class Background
    {
        public Color Color1 { get; set; }
        public Color Color2 { get; set; }
    }

    public class VisualStyle
    {
        private VisualStyle rowHeaderStyle;

        public Background Background { get; set; } = new Background();
        public Color TextColor { get; set; }
        public Alignment Alignment { get; set; }
        public Tbool AllowMultiLine { get; set; }
        public Tbool AllowWrap { get; set; }

        public VisualStyle RowHeaderStyle
        {
            get { return rowHeaderStyle ?? (rowHeaderStyle = new VisualStyle()); }
        }
    }

    public class StyleStates
    {
        public VisualStyle Default { get; } = new VisualStyle();
        public VisualStyle Selected { get; } = new VisualStyle();
        public VisualStyle MouseOver { get; } = new VisualStyle();
        public VisualStyle SelectedMouseOver { get; } = new VisualStyle();
    }

    public class DefaultVisualStyles
    {
        public StyleStates CellStyles { get; } = new StyleStates();
        public StyleStates RowStyles { get; } = new StyleStates();
        public StyleStates ColumnHeaderStyles { get; } = new StyleStates();
        public StyleStates CaptionStyles { get; } = new StyleStates();
        public VisualStyle GridPanelStyle { get; } = new VisualStyle();
    }
}
