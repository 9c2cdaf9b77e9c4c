// Stand-in for the Infragistics library, written from the callers' needs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>Rows of band 0, one per item of the bound list.</summary>
    public class RowsCollection : IEnumerable<UltraGridRow>
    {
        readonly UltraGrid grid;
        internal RowsCollection(UltraGrid grid) { this.grid = grid; }

        public int Count { get { IList l = grid.BoundList(); return l == null ? 0 : l.Count; } }

        public UltraGridRow this[int index]
        {
            get
            {
                IList l = grid.BoundList();
                if (l == null || index < 0 || index >= l.Count) throw new ArgumentOutOfRangeException("index");
                return new UltraGridRow(grid, grid.Band0, l[index]);
            }
        }

        public IEnumerator<UltraGridRow> GetEnumerator()
        {
            IList l = grid.BoundList();
            var rows = new List<UltraGridRow>();
            if (l != null)
            {
                UltraGridBand band = grid.Band0;
                foreach (object item in l) rows.Add(new UltraGridRow(grid, band, item));
            }
            return rows.GetEnumerator();
        }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>A row over one item of the bound list (a DataRowView for tables); cells read and write that item.</summary>
    public class UltraGridRow
    {
        readonly UltraGrid grid;
        readonly UltraGridBand band;
        readonly object item;
        readonly CellsCollection cells;

        internal UltraGridRow(UltraGrid grid, UltraGridBand band, object item)
        {
            this.grid = grid;
            this.band = band;
            this.item = item;
            cells = new CellsCollection(this);
        }

        public UltraGridBand Band { get { return band; } }
        public object ListObject { get { return item; } }
        public CellsCollection Cells { get { return cells; } }

        public int Index
        {
            get
            {
                IList l = grid.BoundList();
                if (l != null)
                    for (int i = 0; i < l.Count; i++)
                        if (UltraGrid.SameItem(l[i], item)) return i;
                return -1;
            }
        }

        /// <summary>Commits pending changes of this row (including a row made by AddNew) to the data source.</summary>
        public void Update() { grid.CommitItem(item); }

        /// <summary>Repaints the row.</summary>
        public void Refresh() { grid.RefreshItem(item); }

        /// <summary>True when the row holds the grid's current cell; setting true makes it current.</summary>
        public bool Activated
        {
            get { return grid.IsCurrentItem(item); }
            set { if (value) grid.ActivateItem(item); }
        }

        internal object GetValue(string key)
        {
            var drv = item as DataRowView;
            if (drv != null) return drv[key];
            PropertyDescriptor pd = TypeDescriptor.GetProperties(item).Find(key, true);
            if (pd == null) throw new ArgumentException("Key not found: '" + key + "'", "key");
            return pd.GetValue(item);
        }

        internal void SetValue(string key, object value)
        {
            var drv = item as DataRowView;
            if (drv != null)
            {
                DataColumn dc = drv.Row.Table.Columns[key];
                if (dc == null) throw new ArgumentException("Key not found: '" + key + "'", "key");
                object v = value ?? DBNull.Value;
                if (v is string && ((string)v).Length == 0 && dc.DataType != typeof(string)) v = DBNull.Value;
                drv[dc.ColumnName] = v;
            }
            else
            {
                PropertyDescriptor pd = TypeDescriptor.GetProperties(item).Find(key, true);
                if (pd == null) throw new ArgumentException("Key not found: '" + key + "'", "key");
                object v = value is DBNull ? null : value;
                if (v != null && !pd.PropertyType.IsInstanceOfType(v))
                {
                    Type t = Nullable.GetUnderlyingType(pd.PropertyType) ?? pd.PropertyType;
                    v = Convert.ChangeType(v, t, CultureInfo.CurrentCulture);
                }
                pd.SetValue(item, v);
            }
            grid.RefreshItem(item);
        }
    }

    public class CellsCollection : IEnumerable<UltraGridCell>
    {
        readonly UltraGridRow row;
        internal CellsCollection(UltraGridRow row) { this.row = row; }

        ColumnsCollection Columns
        {
            get
            {
                if (row.Band == null) throw new InvalidOperationException("The grid has no bands.");
                return row.Band.Columns;
            }
        }

        public int Count { get { return row.Band == null ? 0 : row.Band.Columns.Count; } }
        /// <summary>Cell of the column with this key (case-insensitive); throws on an unknown key.</summary>
        public UltraGridCell this[string key] { get { return new UltraGridCell(row, Columns[key]); } }
        public UltraGridCell this[int index] { get { return new UltraGridCell(row, Columns[index]); } }
        public UltraGridCell this[UltraGridColumn column] { get { return new UltraGridCell(row, column); } }
        public bool Exists(string key) { return row.Band != null && row.Band.Columns.Exists(key); }

        public IEnumerator<UltraGridCell> GetEnumerator()
        {
            var list = new List<UltraGridCell>();
            if (row.Band != null)
                foreach (UltraGridColumn c in row.Band.Columns) list.Add(new UltraGridCell(row, c));
            return list.GetEnumerator();
        }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class UltraGridCell
    {
        readonly UltraGridRow row;
        readonly UltraGridColumn column;

        internal UltraGridCell(UltraGridRow row, UltraGridColumn column)
        {
            this.row = row;
            this.column = column;
        }

        public UltraGridRow Row { get { return row; } }
        public UltraGridColumn Column { get { return column; } }

        /// <summary>The value in the data source; setting writes it there (null or "" on a non-text column stores DBNull).</summary>
        public object Value
        {
            get { return row.GetValue(column.Key); }
            set { row.SetValue(column.Key, value); }
        }

        /// <summary>The shown text: the editor's text while the cell is edited, else the value formatted with the column's Format or ValueList.</summary>
        public string Text
        {
            get
            {
                UltraGrid g = column.Band == null ? null : column.Band.ShownIn;
                string editing = g == null ? null : g.EditingText(this);
                if (editing != null) return editing;
                object v = Value;
                if (v == null || v is DBNull) return "";
                if (column.ValueList != null)
                {
                    ValueListItem item = column.ValueList.ValueListItems.FindByDataValue(v);
                    if (item != null) return item.DisplayText;
                }
                var f = v as IFormattable;
                if (f != null && !string.IsNullOrEmpty(column.Format)) return f.ToString(column.Format, CultureInfo.CurrentCulture);
                return Convert.ToString(v, CultureInfo.CurrentCulture);
            }
        }
    }

    /// <summary>The grid's current selection.</summary>
    public class Selected
    {
        readonly UltraGrid grid;
        internal Selected(UltraGrid grid) { this.grid = grid; }
        public SelectedCellsCollection Cells { get { return new SelectedCellsCollection(grid.SelectedUltraCells()); } }
    }

    public class SelectedCellsCollection : IEnumerable<UltraGridCell>
    {
        readonly List<UltraGridCell> cells;
        internal SelectedCellsCollection(List<UltraGridCell> cells) { this.cells = cells; }
        public int Count { get { return cells.Count; } }
        public UltraGridCell this[int index] { get { return cells[index]; } }
        public IEnumerator<UltraGridCell> GetEnumerator() { return cells.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
