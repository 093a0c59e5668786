// Stand-in for the DotNetBar control suite (DevComponents): the SuperGrid model. Rows and cells
// hold their values here; SuperGridControl (a DataGridView in virtual mode) shows and edits them.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace DevComponents.DotNetBar.SuperGrid
{
    public enum KeyboardEditMode { None, EditOnEntry }

    public enum MouseEditMode { None, SingleClick, DoubleClick }

    public enum TopLeftHeaderSelectBehavior { NoSelection, SelectAll }

    public class GridElement
    {
        public object Tag { get; set; }

        internal GridPanel Panel { get; set; }

        public Size Size
        {
            get { return new Size(0, Panel?.Grid != null ? Panel.Grid.RowTemplate.Height : 0); }
        }
    }

    public class GridContainer : GridElement
    {
        public virtual GridContainer LastVisibleRow
        {
            get { return null; }
        }
    }

    public class GridRow : GridContainer
    {
        private readonly List<GridCell> cells = new List<GridCell>();

        public GridRow()
        {
            Cells = new GridCellCollection(this);
        }

        public GridRow(params object[] values) : this()
        {
            foreach (object value in values)
                cells.Add(new GridCell(this, cells.Count) { Value = value });
        }

        public GridCellCollection Cells { get; }

        public int RowIndex
        {
            get { return Panel == null ? -1 : Panel.Rows.IndexOf(this); }
        }

        public int Index
        {
            get { return RowIndex; }
        }

        public GridContainer NextVisibleRow
        {
            get
            {
                int i = RowIndex;
                return i >= 0 && i + 1 < Panel.Rows.Count ? Panel.Rows[i + 1] as GridContainer : null;
            }
        }

        internal GridCell CellAt(int index)
        {
            while (cells.Count <= index)
                cells.Add(new GridCell(this, cells.Count));
            return cells[index];
        }

        public class GridCellCollection
        {
            private readonly GridRow row;

            internal GridCellCollection(GridRow row)
            {
                this.row = row;
            }

            public GridCell this[int index]
            {
                get { return row.Panel != null && index >= 0 && index < row.Panel.Columns.Count ? row.CellAt(index) : null; }
            }

            /// <summary>The cell under the column of that Name; null when there is no such column.</summary>
            public GridCell this[string name]
            {
                get { return row.Panel == null ? null : this[row.Panel.Columns.IndexOfName(name)]; }
            }
        }
    }

    public class GridCell
    {
        private object value;

        internal GridCell(GridRow row, int columnIndex)
        {
            GridRow = row;
            ColumnIndex = columnIndex;
        }

        public GridRow GridRow { get; }

        public int ColumnIndex { get; }

        public GridColumn GridColumn
        {
            get { return GridRow.Panel?.Columns[ColumnIndex]; }
        }

        public object Value
        {
            get { return value; }
            set
            {
                this.value = value;
                SuperGridControl grid = GridRow.Panel?.Grid;
                int rowIndex = GridRow.RowIndex;
                if (grid != null && rowIndex >= 0 && rowIndex < grid.RowCount)
                    grid.InvalidateCell(ColumnIndex, rowIndex);
            }
        }

        /// <summary>True while this cell's editor is open.</summary>
        public bool IsEditorCell
        {
            get
            {
                SuperGridControl grid = GridRow.Panel?.Grid;
                return grid != null && grid.IsCurrentCellInEditMode && grid.CurrentCell != null
                    && grid.CurrentCell.ColumnIndex == ColumnIndex && grid.CurrentCell.RowIndex == GridRow.RowIndex;
            }
        }

        /// <summary>Makes the cell current (its row active), focuses the grid and opens the editor.</summary>
        public void BeginEdit(bool selectAll)
        {
            GridRow.Panel?.Grid?.BeginCellEdit(this, selectAll);
        }

        public void CancelEdit()
        {
            if (IsEditorCell)
                GridRow.Panel.Grid.CancelCellEdit();
        }
    }

    public class GridColumn
    {
        private bool allowEdit = true;

        internal readonly DataGridViewTextBoxColumn Column = new DataGridViewTextBoxColumn
        {
            SortMode = DataGridViewColumnSortMode.NotSortable
        };

        public GridColumn()
        {
            Column.DefaultCellStyle.DataSourceNullValue = string.Empty;
        }

        public string Name
        {
            get { return Column.Name; }
            set { Column.Name = value; }
        }

        public string HeaderText
        {
            get { return Column.HeaderText; }
            set { Column.HeaderText = value; }
        }

        public int Width
        {
            get { return Column.Width; }
            set { Column.Width = value; }
        }

        public bool Visible
        {
            get { return Column.Visible; }
            set { Column.Visible = value; }
        }

        public bool AllowEdit
        {
            get { return allowEdit; }
            set { allowEdit = value; Column.ReadOnly = !value; }
        }

        public string DataPropertyName { get; set; }

        public Type EditorType { get; set; }

        public StyleStates CellStyles { get; } = new StyleStates();
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly GridPanel panel;

        internal GridColumnCollection(GridPanel panel)
        {
            this.panel = panel;
        }

        internal int IndexOfName(string name)
        {
            for (int i = 0; i < Count; i++)
                if (this[i].Name == name) return i;
            return -1;
        }

        protected override void InsertItem(int index, GridColumn item)
        {
            base.InsertItem(index, item);
            panel.Grid.Columns.Insert(index, item.Column);
        }

        protected override void RemoveItem(int index)
        {
            panel.Grid.Columns.Remove(this[index].Column);
            base.RemoveItem(index);
        }
    }

    public class GridRowCollection : Collection<GridElement>
    {
        private readonly GridPanel panel;

        internal GridRowCollection(GridPanel panel)
        {
            this.panel = panel;
        }

        protected override void InsertItem(int index, GridElement item)
        {
            item.Panel = panel;
            base.InsertItem(index, item);
            SuperGridControl grid = panel.Grid;
            // The DataGridView makes the first added row current and, in EditOnEnter, opens its
            // editor; a SuperGrid row going in starts no edit, so that is held off here.
            DataGridViewEditMode mode = grid.EditMode;
            grid.EditMode = DataGridViewEditMode.EditProgrammatically;
            try
            {
                if (index >= grid.RowCount) grid.Rows.Add();
                else grid.Rows.Insert(index, 1);
            }
            finally
            {
                grid.EditMode = mode;
            }
            grid.OnRowAdded();
        }

        protected override void RemoveItem(int index)
        {
            SuperGridControl grid = panel.Grid;
            grid.CommitCellEdit();
            GridElement item = this[index];
            base.RemoveItem(index);
            item.Panel = null;
            grid.Rows.RemoveAt(index);
        }

        protected override void ClearItems()
        {
            SuperGridControl grid = panel.Grid;
            grid.CommitCellEdit();
            foreach (GridElement item in this) item.Panel = null;
            base.ClearItems();
            grid.Rows.Clear();
        }

        protected override void SetItem(int index, GridElement item)
        {
            throw new NotSupportedException();
        }
    }

    public class GridPanel : GridContainer
    {
        private GridContainer activeRow;
        private int rowHeaderWidth;

        internal GridPanel(SuperGridControl grid)
        {
            Grid = grid;
            Columns = new GridColumnCollection(this);
            Rows = new GridRowCollection(this);
        }

        internal SuperGridControl Grid { get; }

        public GridColumnCollection Columns { get; }

        public GridRowCollection Rows { get; }

        public DefaultVisualStyles DefaultVisualStyles { get; } = new DefaultVisualStyles();

        public bool AutoGenerateColumns { get; set; }

        public Size CheckBoxSize { get; set; }

        public bool EnterKeySelectsNextRow { get; set; } = true;

        public KeyboardEditMode KeyboardEditMode
        {
            get { return Grid.EditMode == DataGridViewEditMode.EditOnEnter ? KeyboardEditMode.EditOnEntry : KeyboardEditMode.None; }
            set { Grid.EditMode = value == KeyboardEditMode.EditOnEntry ? DataGridViewEditMode.EditOnEnter : DataGridViewEditMode.EditOnKeystrokeOrF2; }
        }

        public MouseEditMode MouseEditMode { get; set; }

        public bool MultiSelect
        {
            get { return Grid.MultiSelect; }
            set { Grid.MultiSelect = value; }
        }

        public int RowHeaderIndexOffset { get; set; }

        public int RowHeaderWidth
        {
            get { return rowHeaderWidth; }
            set { rowHeaderWidth = value; if (value >= 4) Grid.RowHeadersWidth = value; }
        }

        public bool ShowRowGridIndex { get; set; }

        public TopLeftHeaderSelectBehavior TopLeftHeaderSelectBehavior { get; set; }

        /// <summary>The row of the current cell; null when there is none.</summary>
        public GridContainer ActiveRow
        {
            get { return activeRow != null && activeRow.Panel == this ? activeRow : null; }
            internal set { activeRow = value; }
        }

        public override GridContainer LastVisibleRow
        {
            get { return Rows.Count > 0 ? Rows[Rows.Count - 1] as GridContainer : null; }
        }

        public void SetActiveRow(GridContainer row)
        {
            int index = Rows.IndexOf(row);
            if (index < 0) return;
            activeRow = row;
            int column = Grid.CurrentCell != null ? Grid.CurrentCell.ColumnIndex : Grid.FirstVisibleColumnIndex();
            if (column >= 0 && (Grid.CurrentCell == null || Grid.CurrentCell.RowIndex != index))
                Grid.CurrentCell = Grid[column, index];
        }

        public void SetSelected(GridContainer row, bool selected)
        {
            int index = Rows.IndexOf(row);
            if (index < 0) return;
            foreach (DataGridViewCell cell in Grid.Rows[index].Cells)
                cell.Selected = selected;
        }
    }
}
