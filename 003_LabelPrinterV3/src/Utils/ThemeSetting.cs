/*
 * Applies a fixed color theme to DotNetBar controls: SetBtnBack recolors buttons and SetGridStyle
 * recolors a SuperGrid's headers, selection, hover and caption states. Both methods are static and
 * only assign properties, so calling them again gives the same result. SetBtnBack looks only at
 * controls that already exist, so it has to run after the buttons have been added to the
 * container.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid.Style;
using System.Drawing;
using System.Windows.Forms;

namespace LabelPrinterV3.Utils
{
    public class ThemeSetting
    {
        /// <summary>
        /// Only direct children of control are visited; buttons inside panels or other nested
        /// containers stay unchanged because the loop does not recurse.
        /// </summary>
        public static void SetBtnBack(Control control)
        {
            foreach(Control c in control.Controls)
            {
                // Any child that is not a ButtonX is left untouched.
                if(c is ButtonX)
                {
                    (c as ButtonX).BackColor = Color.FromArgb(0, 186, 180);
                    (c as ButtonX).TextColor = Color.White;
                    (c as ButtonX).HotTrackingStyle = eHotTrackingStyle.Image;
                    (c as ButtonX).ColorTable = eButtonColor.OrangeWithBackground;
                }
            }
        }

        /// <summary>
        /// Only the PrimaryGrid's DefaultVisualStyles are changed; the grid is otherwise left as it
        /// is.
        /// </summary>
        public static void SetGridStyle(DevComponents.DotNetBar.SuperGrid.SuperGridControl gridProduct)
        {
            // The chained assignment gives both gradient colors of each listed state the same
            // value, so column headers, row headers, selected and hovered rows and cells, and
            // captions all get one flat light background with no gradient.
            gridProduct.PrimaryGrid.DefaultVisualStyles.ColumnHeaderStyles.Default.Background.Color1 =
                gridProduct.PrimaryGrid.DefaultVisualStyles.ColumnHeaderStyles.Default.Background.Color2 =
                gridProduct.PrimaryGrid.DefaultVisualStyles.ColumnHeaderStyles.Selected.Background.Color1 =
                gridProduct.PrimaryGrid.DefaultVisualStyles.ColumnHeaderStyles.Selected.Background.Color2 =
                gridProduct.PrimaryGrid.DefaultVisualStyles.RowStyles.Default.RowHeaderStyle.Background.Color1 =
                gridProduct.PrimaryGrid.DefaultVisualStyles.RowStyles.Default.RowHeaderStyle.Background.Color2 =
                gridProduct.PrimaryGrid.DefaultVisualStyles.RowStyles.Selected.Background.Color1 =
                gridProduct.PrimaryGrid.DefaultVisualStyles.RowStyles.Selected.Background.Color2 =
                gridProduct.PrimaryGrid.DefaultVisualStyles.CellStyles.Selected.Background.Color1 =
                gridProduct.PrimaryGrid.DefaultVisualStyles.CellStyles.Selected.Background.Color2 =
                gridProduct.PrimaryGrid.DefaultVisualStyles.CellStyles.MouseOver.Background.Color1 =
                gridProduct.PrimaryGrid.DefaultVisualStyles.CellStyles.MouseOver.Background.Color2 =
                gridProduct.PrimaryGrid.DefaultVisualStyles.RowStyles.MouseOver.Background.Color1 =
                gridProduct.PrimaryGrid.DefaultVisualStyles.RowStyles.MouseOver.Background.Color2 =
                gridProduct.PrimaryGrid.DefaultVisualStyles.RowStyles.SelectedMouseOver.Background.Color1 =
                gridProduct.PrimaryGrid.DefaultVisualStyles.RowStyles.SelectedMouseOver.Background.Color2 =
                gridProduct.PrimaryGrid.DefaultVisualStyles.CaptionStyles.Default.Background.Color1 =
                gridProduct.PrimaryGrid.DefaultVisualStyles.CaptionStyles.Default.Background.Color2 =
                gridProduct.PrimaryGrid.DefaultVisualStyles.CaptionStyles.Selected.Background.Color1 =
                gridProduct.PrimaryGrid.DefaultVisualStyles.CaptionStyles.Selected.Background.Color2
                = System.Drawing.Color.FromArgb(227, 238, 239);

            // Text in most of those states is set to black to stay readable on the light
            // background; selected and hovered rows and the selected caption keep whatever text
            // color they already had.
            gridProduct.PrimaryGrid.DefaultVisualStyles.ColumnHeaderStyles.Default.TextColor =
                gridProduct.PrimaryGrid.DefaultVisualStyles.ColumnHeaderStyles.Selected.TextColor =
                gridProduct.PrimaryGrid.DefaultVisualStyles.RowStyles.Default.RowHeaderStyle.TextColor =
                gridProduct.PrimaryGrid.DefaultVisualStyles.CellStyles.Selected.TextColor =
                gridProduct.PrimaryGrid.DefaultVisualStyles.CellStyles.MouseOver.TextColor =
                gridProduct.PrimaryGrid.DefaultVisualStyles.CaptionStyles.Default.TextColor  = Color.Black;
        }
    }
}
