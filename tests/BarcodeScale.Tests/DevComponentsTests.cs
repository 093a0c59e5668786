using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using Xunit;

namespace BarcodeScale.Tests
{
    /// <summary>The DotNetBar stand-in behaviours the label printer window rests on.</summary>
    public class DevComponentsTests
    {
        [Fact]
        public void GridRowsHoldEditedValuesByColumnName()
        {
            using (var form = new Form())
            {
                var grid = new SuperGridControl { Dock = DockStyle.Fill };
                form.Controls.Add(grid);
                GridPanel panel = grid.PrimaryGrid;
                panel.Columns.Add(new GridColumn());
                panel.Columns.Add(new GridColumn());
                panel.Columns[0].Name = "BarCode";
                panel.Columns[1].Name = "PrintNum";
                form.Show();
                var events = new List<string>();
                grid.EndEdit += (s, e) => events.Add("End " + e.GridCell.GridColumn.Name);
                grid.CloseEdit += (s, e) => events.Add("Close " + e.GridCell.GridColumn.Name);

                var first = new GridRow("6901", 1);
                var second = new GridRow(new object[] { "6902" });
                panel.Rows.Add(first);
                panel.Rows.Add(second);
                Assert.Null(first.Cells["NoSuchColumn"]);
                Assert.Null(second.Cells["PrintNum"].Value);

                first.Cells["PrintNum"].BeginEdit(true);
                Assert.True(first.Cells["PrintNum"].IsEditorCell);
                grid.EditingControl.Text = "5";
                panel.SetActiveRow(second);
                Application.DoEvents();

                Assert.Equal("5", first.Cells["PrintNum"].Value.ToString());
                Assert.Equal(new[] { "End PrintNum", "Close PrintNum" }, events);
                Assert.Same(second, panel.ActiveRow);
                Assert.Equal(1, second.RowIndex);

                panel.Rows.Remove(first);
                Assert.Single(panel.Rows);
                Assert.Equal(0, second.RowIndex);
                Assert.Equal("6902", grid[0, 0].Value);
            }
        }

        [Fact]
        public void RadioStyleCheckBoxesAreExclusive()
        {
            var panel = new Panel();
            var a = new CheckBoxX { CheckBoxStyle = eCheckBoxStyle.RadioButton, Checked = true };
            var b = new CheckBoxX { CheckBoxStyle = eCheckBoxStyle.RadioButton };
            panel.Controls.Add(a);
            panel.Controls.Add(b);
            b.Checked = true;
            Assert.False(a.Checked);
            Assert.True(b.Checked);
        }

        [Fact]
        public void ProgressBarValueIsClamped()
        {
            var bar = new ProgressBarX();
            bar.Value = 100;
            bar.Value += 2;
            Assert.Equal(100, bar.Value);
        }

        [Fact]
        public void ComboSelectsComboItemByText()
        {
            var combo = new ComboBoxEx { DisplayMember = "Text", DrawMode = DrawMode.OwnerDrawFixed, DropDownStyle = ComboBoxStyle.DropDownList };
            combo.Items.AddRange(new object[] { new ComboItem { Text = "40*30" }, new ComboItem { Text = "60*40" } });
            combo.SelectedIndex = combo.FindString("60*40");
            Assert.Equal(1, combo.SelectedIndex);
            Assert.Equal("60*40", combo.Text);
        }
    }
}
