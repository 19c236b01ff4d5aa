// Stand-in for Janus.Windows.GridEX.GridEX (the Janus grid): a WinForms UserControl holding a DataGridView that shows the rows
// of its DataSource (a list or a DataTable), with the table/column/row/selection model the callers use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Janus.Windows.GridEX
{
    public delegate void RowLoadEventHandler(object sender, RowLoadEventArgs e);

    public delegate void RowActionEventHandler(object sender, RowActionEventArgs e);

    /// <summary>Arguments of LoadingRow/FormattingRow.</summary>
    public class RowLoadEventArgs : EventArgs
    {
        public RowLoadEventArgs(GridEXRow row) { Row = row; }

        public GridEXRow Row { get; private set; }
    }

    /// <summary>Arguments of RowDoubleClick.</summary>
    public class RowActionEventArgs : EventArgs
    {
        public RowActionEventArgs(GridEXRow row) { Row = row; }

        public GridEXRow Row { get; private set; }
    }

    /// <summary>Items of a column's value list.</summary>
    public class GridEXValueListItemCollection : List<object>
    {
        /// <summary>Fills the list from these values.</summary>
        public void PopulateValueList(IList values)
        {
            Clear();
            foreach (object value in values)
            {
                Add(value);
            }
        }
    }

    /// <summary>A column of a grid table.</summary>
    public class GridEXColumn
    {
        private readonly GridEXValueListItemCollection _valueList = new GridEXValueListItemCollection();

        public GridEXColumn() { Visible = true; }

        public GridEXColumn(string key) : this() { Key = key; DataMember = key; Caption = key; }

        public string Key { get; set; }
        public string DataMember { get; set; }
        public string Caption { get; set; }
        public bool Visible { get; set; }
        public int Position { get; set; }
        public int Width { get; set; }
        public bool HasValueList { get; set; }
        public GridEXValueListItemCollection ValueList { get { return _valueList; } }
        public EditType EditType { get; set; }
        public FilterEditType FilterEditType { get; set; }
        public ColumnType ColumnType { get; set; }
        public ColumnBoundMode BoundMode { get; set; }
        public ColumnCompareTarget CompareTarget { get; set; }
        public GroupInterval DefaultGroupInterval { get; set; }
        public ColumnAutoSizeMode AutoSizeMode { get; set; }
    }

    /// <summary>The columns of a table, by position or key.</summary>
    public class GridEXColumnCollection : List<GridEXColumn>
    {
        /// <summary>The column with this key (an exception when there is none).</summary>
        public GridEXColumn this[string key]
        {
            get
            {
                GridEXColumn column = Find(c => c.Key == key);
                if (column == null)
                {
                    throw new ArgumentException("No column '" + key + "'.");
                }
                return column;
            }
        }
    }

    /// <summary>A table (level) of the grid.</summary>
    public class GridEXTable
    {
        private readonly GridEXColumnCollection _columns = new GridEXColumnCollection();

        public string Caption { get; set; }
        public bool PreviewRow { get; set; }
        public GridEXColumnCollection Columns { get { return _columns; } }
    }

    /// <summary>The tables of the grid (the root table first).</summary>
    public class GridEXTableCollection : List<GridEXTable>
    {
    }

    /// <summary>A row of the grid: its data object.</summary>
    public class GridEXRow
    {
        internal GridEXRow(int position, object dataRow, GridEXTable table)
        {
            Position = position;
            DataRow = dataRow;
            Table = table;
            RowType = RowType.Record;
        }

        public int Position { get; private set; }
        public object DataRow { get; private set; }
        public GridEXTable Table { get; private set; }
        public RowType RowType { get; private set; }
        public string CardCaptionText { get; set; }
    }

    /// <summary>A selected row.</summary>
    public class GridEXSelectedItem
    {
        internal GridEXSelectedItem(int position) { Position = position; }

        public int Position { get; private set; }
    }

    /// <summary>The selected rows of the grid; adding a position selects that row.</summary>
    public class GridEXSelectedItemCollection : IEnumerable
    {
        private readonly GridEX _grid;

        internal GridEXSelectedItemCollection(GridEX grid) { _grid = grid; }

        public void Add(int position)
        {
            if (position >= 0 && position < _grid.Inner.Rows.Count)
            {
                _grid.Inner.Rows[position].Selected = true;
            }
        }

        public void Clear() { _grid.Inner.ClearSelection(); }

        public IEnumerator GetEnumerator()
        {
            List<GridEXSelectedItem> items = new List<GridEXSelectedItem>();
            foreach (DataGridViewRow row in _grid.Inner.Rows)
            {
                if (row.Selected)
                {
                    items.Add(new GridEXSelectedItem(row.Index));
                }
            }
            return items.GetEnumerator();
        }
    }

    /// <summary>Look of the grid's editors.</summary>
    public class GridEXEditorsControlStyle
    {
        public ButtonAppearance ButtonAppearance { get; set; }
    }

    /// <summary>Janus grid: a UserControl whose DataGridView shows the rows of DataSource.</summary>
    public class GridEX : UserControl, ISupportInitialize
    {
        private readonly DataGridView _grid;
        private readonly GridEXTableCollection _tables = new GridEXTableCollection();
        private readonly GridEXEditorsControlStyle _editorsControlStyle = new GridEXEditorsControlStyle();
        private object _dataSource;
        private SelectionMode _selectionMode = SelectionMode.SingleSelection;
        private bool _columnAutoResize;

        public GridEX()
        {
            // The inner grid is always read-only, with no adding or deleting of rows, so EditType
            // and CheckBox columns give no editing here, unlike Janus, where such columns can be
            // edited.
            _grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = false,
                ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithAutoHeaderText
            };
            _grid.SelectionChanged += (sender, e) => OnSelectionChanged(EventArgs.Empty);
            _grid.CellDoubleClick += (sender, e) =>
            {
                if (e.RowIndex >= 0)
                {
                    RowDoubleClick?.Invoke(this, new RowActionEventArgs(CreateRow(e.RowIndex)));
                }
            };
            _grid.DataBindingComplete += (sender, e) => OnRowsBound();
            Controls.Add(_grid);
            _tables.Add(new GridEXTable());
            RecordNavigator = false;
        }

        public event RowLoadEventHandler LoadingRow;
        public event RowLoadEventHandler FormattingRow;
        public event RowActionEventHandler RowDoubleClick;
        public event EventHandler SelectionChanged;

        internal DataGridView Inner { get { return _grid; } }

        /// <summary>The rows to show: a list or a DataTable/DataView (null shows no rows).</summary>
        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                _dataSource = value;
                _grid.DataSource = value;
            }
        }

        public GridEXTable RootTable { get { return _tables[0]; } }
        public GridEXTableCollection Tables { get { return _tables; } }
        public GridEXEditorsControlStyle EditorsControlStyle { get { return _editorsControlStyle; } }
        /// <summary>
        /// These properties only store their value and nothing here reads them; in Janus they
        /// change the grid, such as the filter row, the group-by box, card view and the total row.
        /// </summary>
        public BoundMode BoundMode { get; set; }
        public FilterMode FilterMode { get; set; }
        public bool DynamicFiltering { get; set; }
        public bool GroupByBoxVisible { get; set; }
        public bool RecordNavigator { get; set; }
        public InheritableBoolean TotalRow { get; set; }
        public GroupTotals GroupTotals { get; set; }
        public View View { get; set; }
        public VisualStyle VisualStyle { get; set; }
        public string BuiltInTextsData { get; set; }
        public IList CheckedValues { get; set; }
        public IList SelectedValues { get; set; }

        public bool AlternatingColors
        {
            get { return _grid.AlternatingRowsDefaultCellStyle.BackColor != Color.Empty; }
            set { _grid.AlternatingRowsDefaultCellStyle.BackColor = value ? Color.AliceBlue : Color.Empty; }
        }

        /// <summary>Columns fill the width of the grid.</summary>
        public bool ColumnAutoResize
        {
            get { return _columnAutoResize; }
            set
            {
                _columnAutoResize = value;
                _grid.AutoSizeColumnsMode = value ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            }
        }

        /// <summary>Number of columns frozen on the left.</summary>
        public int FrozenColumns
        {
            get
            {
                int count = 0;
                foreach (DataGridViewColumn column in _grid.Columns)
                {
                    if (column.Frozen)
                    {
                        count++;
                    }
                }
                return count;
            }
            set
            {
                for (int i = 0; i < _grid.Columns.Count; i++)
                {
                    _grid.Columns[i].Frozen = i < value;
                }
            }
        }

        public SelectionMode SelectionMode
        {
            get { return _selectionMode; }
            set
            {
                _selectionMode = value;
                _grid.MultiSelect = value != SelectionMode.SingleSelection;
            }
        }

        /// <summary>Number of rows shown.</summary>
        public int RowCount { get { return _grid.Rows.Count; } }

        public GridEXSelectedItemCollection SelectedItems { get { return new GridEXSelectedItemCollection(this); } }

        /// <summary>Positions of the selected rows.</summary>
        public List<int> SelectedIndices
        {
            get
            {
                List<int> indices = new List<int>();
                foreach (DataGridViewRow row in _grid.Rows)
                {
                    if (row.Selected)
                    {
                        indices.Add(row.Index);
                    }
                }
                return indices;
            }
        }

        /// <summary>The current row, or null when there is none.</summary>
        public GridEXRow GetRow()
        {
            return _grid.CurrentRow == null ? null : CreateRow(_grid.CurrentRow.Index);
        }

        /// <summary>The selected rows as tab-separated text, with a header line.</summary>
        public string GetClipString()
        {
            StringBuilder text = new StringBuilder();
            List<DataGridViewColumn> columns = new List<DataGridViewColumn>();
            foreach (DataGridViewColumn column in _grid.Columns)
            {
                if (column.Visible)
                {
                    columns.Add(column);
                }
            }
            text.Append(string.Join("\t", columns.ConvertAll(c => c.HeaderText))).Append("\r\n");
            foreach (DataGridViewRow row in _grid.Rows)
            {
                if (row.Selected)
                {
                    text.Append(string.Join("\t", columns.ConvertAll(c => Convert.ToString(row.Cells[c.Index].FormattedValue)))).Append("\r\n");
                }
            }
            return text.ToString();
        }

        /// <summary>
        /// Filtering, grouping and child records do not exist in this stub, so this and the next
        /// four methods do nothing, whereas Janus clears the filters and expands or collapses the
        /// groups and records.
        /// </summary>
        public void RemoveFilters() { }

        public void ExpandGroups() { }

        public void CollapseGroups() { }

        public void ExpandRecords() { }

        public void CollapseRecords() { }

        /// <summary>Refreshes the rows from the data source.</summary>
        public void Refetch()
        {
            _grid.DataSource = null;
            _grid.DataSource = _dataSource;
        }

        /// <summary>Shows the columns of this table to pick (here a list of the column captions to show or hide).</summary>
        public void ShowFieldChooser(Form owner, string caption, GridEXTable table, bool modal)
        {
            // Unlike the Janus field chooser, this always opens a modal dialog of check boxes, one
            // per grid column, and ignores the table and modal arguments; each check sets that
            // column's visibility at once.
            using (Form form = new Form { Text = caption, Size = new Size(240, 320), StartPosition = FormStartPosition.CenterParent })
            {
                CheckedListBox list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
                foreach (DataGridViewColumn column in _grid.Columns)
                {
                    list.Items.Add(column.HeaderText, column.Visible);
                }
                list.ItemCheck += (sender, e) => _grid.Columns[e.Index].Visible = e.NewValue == CheckState.Checked;
                form.Controls.Add(list);
                form.ShowDialog(owner);
            }
        }

        /// <summary>Writes the layout (column order, widths, visibility) to the stream.</summary>
        public void SaveLayoutFile(Stream stream)
        {
            StreamWriter writer = new StreamWriter(stream, Encoding.UTF8);
            foreach (DataGridViewColumn column in _grid.Columns)
            {
                writer.WriteLine(column.Name + "\t" + column.DisplayIndex + "\t" + column.Width + "\t" + column.Visible);
            }
            writer.Flush();
        }

        /// <summary>Reads a layout written by SaveLayoutFile.</summary>
        public void LoadLayoutFile(Stream stream)
        {
            StreamReader reader = new StreamReader(stream, Encoding.UTF8);
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                string[] parts = line.Split('\t');
                if (parts.Length == 4 && _grid.Columns.Contains(parts[0]))
                {
                    DataGridViewColumn column = _grid.Columns[parts[0]];
                    column.DisplayIndex = int.Parse(parts[1]);
                    column.Width = int.Parse(parts[2]);
                    column.Visible = bool.Parse(parts[3]);
                }
            }
        }

        public void BeginInit() { }

        public void EndInit() { }

        protected virtual void OnSelectionChanged(EventArgs e)
        {
            SelectionChanged?.Invoke(this, e);
        }

        private GridEXRow CreateRow(int position)
        {
            return new GridEXRow(position, _grid.Rows[position].DataBoundItem, RootTable);
        }

        /// <summary>After binding: the root table's columns follow the grid's, then LoadingRow and FormattingRow run for each row.</summary>
        private void OnRowsBound()
        {
            foreach (DataGridViewColumn column in _grid.Columns)
            {
                if (!RootTable.Columns.Exists(c => c.Key == column.DataPropertyName))
                {
                    RootTable.Columns.Add(new GridEXColumn(column.DataPropertyName) { Position = column.Index });
                }
            }
            // Only Caption and Visible reach the shown columns; Width and Position of a
            // GridEXColumn have no effect here, while Janus sizes and orders the columns by them.
            foreach (GridEXColumn column in RootTable.Columns)
            {
                if (_grid.Columns.Contains(column.Key))
                {
                    _grid.Columns[column.Key].HeaderText = column.Caption;
                    _grid.Columns[column.Key].Visible = column.Visible;
                }
            }
            // Both events run once per row, right after each binding; in Janus, FormattingRow runs
            // whenever a row is formatted for display.
            for (int i = 0; i < _grid.Rows.Count; i++)
            {
                GridEXRow row = CreateRow(i);
                LoadingRow?.Invoke(this, new RowLoadEventArgs(row));
                FormattingRow?.Invoke(this, new RowLoadEventArgs(row));
            }
        }
    }
}
