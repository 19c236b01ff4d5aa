// Stand-in for DevExpress.XtraGrid.Views.Grid.GridView (DevExpress' grid view): the view keeps its columns, options,
// focused row and selected rows, and, as the main view of its grid control, shows the rows of the grid's DataSource in the
// control's DataGridView (a row handle is the row's position in the data source: this stand-in neither sorts, groups nor
// filters, and does not draw detail views). Bound columns show the field of their FieldName ("A.B" for a field of a field),
// unbound ones what CustomUnboundColumnData gives; picture, check, button and token editors of a column show as image,
// check box, buttons (a click raises the button's Click) and token texts. Edits are written back to the row. A right click
// raises PopupMenuShowing and shows the menu the handler leaves; key presses raise KeyDown. The view prints, previews and
// exports its rows, shows a column chooser, and saves/restores its columns' layout (caption, visibility, order, width).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.DragDrop;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GridMultiSelectMode { RowSelect, CheckBoxRowSelect }

    /// <summary>A set of view options; a change raises Changed, and the view shows itself again.</summary>
    public abstract class ViewBaseOptions
    {
        internal event EventHandler Changed;

        protected void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class GridOptionsView : ViewBaseOptions
    {
        private bool _showFooter;
        private bool _columnAutoWidth = true;
        private DefaultBoolean _columnHeaderAutoHeight = DefaultBoolean.Default;

        /// <summary>Shows the line of the columns' summaries under the rows.</summary>
        public bool ShowFooter { get { return _showFooter; } set { _showFooter = value; OnChanged(); } }

        /// <summary>The columns share the view's width (their widths are proportions).</summary>
        public bool ColumnAutoWidth { get { return _columnAutoWidth; } set { _columnAutoWidth = value; OnChanged(); } }

        /// <summary>True: column captions wrap and the header grows to fit them.</summary>
        public DefaultBoolean ColumnHeaderAutoHeight { get { return _columnHeaderAutoHeight; } set { _columnHeaderAutoHeight = value; OnChanged(); } }
    }

    public class GridOptionsDetail : ViewBaseOptions
    {
        public GridOptionsDetail()
        {
            EnableMasterViewMode = true;
        }

        public bool EnableMasterViewMode { get; set; }
    }

    public class GridOptionsMenu : ViewBaseOptions
    {
        public GridOptionsMenu()
        {
            EnableColumnMenu = true;
            EnableFooterMenu = true;
            EnableGroupPanelMenu = true;
        }

        public bool EnableColumnMenu { get; set; }
        public bool EnableFooterMenu { get; set; }
        public bool EnableGroupPanelMenu { get; set; }
    }

    /// <summary>What printing and exporting take: PrintSelectedRowsOnly limits them to the selected rows.</summary>
    public class GridOptionsPrint : ViewBaseOptions
    {
        public bool PrintSelectedRowsOnly { get; set; }
        public bool ExpandAllDetails { get; set; }
        public bool ExpandAllGroups { get; set; }
        public bool PrintDetails { get; set; }
        public bool AllowMultilineHeaders { get; set; }
    }

    public class GridOptionsSelection : ViewBaseOptions
    {
        private bool _multiSelect;
        private GridMultiSelectMode _multiSelectMode;
        private int _checkBoxSelectorColumnWidth = 30;

        /// <summary>Several rows can be selected; otherwise the selected row is the focused one.</summary>
        public bool MultiSelect { get { return _multiSelect; } set { _multiSelect = value; OnChanged(); } }

        /// <summary>CheckBoxRowSelect adds a first column of check boxes showing and toggling the rows' selection.</summary>
        public GridMultiSelectMode MultiSelectMode { get { return _multiSelectMode; } set { _multiSelectMode = value; OnChanged(); } }

        public int CheckBoxSelectorColumnWidth { get { return _checkBoxSelectorColumnWidth; } set { _checkBoxSelectorColumnWidth = value; OnChanged(); } }
    }

    public class GridOptionsBehavior : ViewBaseOptions
    {
        private bool _editable = true;

        public GridOptionsBehavior()
        {
            AutoPopulateColumns = true;
        }

        /// <summary>A view without columns creates a column for each field of its rows when it gets its data.</summary>
        public bool AutoPopulateColumns { get; set; }

        public bool Editable { get { return _editable; } set { _editable = value; OnChanged(); } }
    }

    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    /// <summary>Arguments of PopupMenuShowing: where the click was and the menu to show (none by default here).</summary>
    public class PopupMenuShowingEventArgs : EventArgs
    {
        internal PopupMenuShowingEventArgs(GridHitInfo hitInfo)
        {
            HitInfo = hitInfo;
        }

        public GridHitInfo HitInfo { get; private set; }
        public GridViewMenu Menu { get; set; }
    }

    /// <summary>Where rows dragged over a grid view would go: before or after the row under the pointer.</summary>
    public class DragOverGridEventArgs : EventArgs
    {
        private DragOverGridEventArgs()
        {
        }

        public DragDropActions Action { get; set; }
        public InsertType InsertType { get; set; }

        /// <summary>The y of the insert mark in the grid control.</summary>
        public object InsertIndicatorLocation { get; set; }

        public Cursor Cursor { get; set; }
        public bool Handled { get; set; }

        /// <summary>Before the row under the pointer when over its upper half, else after it; on no row nothing can be dropped.</summary>
        public static DragOverGridEventArgs GetDragOverGridEventArgs(DragOverEventArgs e)
        {
            DragOverGridEventArgs args = new DragOverGridEventArgs { Action = DragDropActions.None, InsertType = InsertType.None, Cursor = Cursors.No };
            GridView target = e.Target as GridView;
            if (target?.GridControl == null)
            {
                return args;
            }
            Point point = target.GridControl.PointToClient(e.Location);
            GridHitInfo hit = target.CalcHitInfo(point);
            if (!hit.InRow)
            {
                return args;
            }
            Rectangle row = target.GridViewInfo.GetRowBounds(hit.RowHandle);
            bool before = point.Y < row.Top + row.Height / 2;
            args.InsertType = before ? InsertType.Before : InsertType.After;
            args.InsertIndicatorLocation = before ? row.Top : row.Bottom;
            args.Action = e.Action == DragDropActions.Copy ? DragDropActions.Copy : DragDropActions.Move;
            args.Cursor = Cursors.Default;
            return args;
        }
    }

    /// <summary>The grid view.</summary>
    public class GridView : BaseView, IDragDropOwner
    {
        private const string SelectorColumnName = "__selector";
        private readonly SortedSet<int> _selected = new SortedSet<int>();
        private IList _rows;
        private IBindingList _bindingList;
        private int _focusedRowHandle = GridControl.InvalidRowHandle;
        private GridColumn _focusedColumn;
        private ScrollVisibility _horzScrollVisibility;
        private DragDropBehavior _dragDrop;
        private int? _insertIndicatorY;
        private Form _customization;
        private bool _syncing;

        public GridView(GridControl ownerGrid)
        {
            Columns = new GridColumnCollection(this);
            OptionsView = new GridOptionsView();
            OptionsDetail = new GridOptionsDetail();
            OptionsMenu = new GridOptionsMenu();
            OptionsPrint = new GridOptionsPrint();
            OptionsSelection = new GridOptionsSelection();
            OptionsBehavior = new GridOptionsBehavior();
            OptionsView.Changed += (sender, e) => Render();
            OptionsSelection.Changed += (sender, e) => Render();
            OptionsBehavior.Changed += (sender, e) => Render();
            if (ownerGrid != null)
            {
                GridControl = ownerGrid;
            }
        }

        public event CustomColumnDataEventHandler CustomUnboundColumnData;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event KeyEventHandler KeyDown;

        public GridColumnCollection Columns { get; private set; }
        public GridOptionsView OptionsView { get; private set; }
        public GridOptionsDetail OptionsDetail { get; private set; }
        public GridOptionsMenu OptionsMenu { get; private set; }
        public GridOptionsPrint OptionsPrint { get; private set; }
        public GridOptionsSelection OptionsSelection { get; private set; }
        public GridOptionsBehavior OptionsBehavior { get; private set; }

        /// <summary>Never hides the horizontal scroll bar; otherwise it shows when the columns are wider than the view.</summary>
        public ScrollVisibility HorzScrollVisibility { get { return _horzScrollVisibility; } set { _horzScrollVisibility = value; Render(); } }

        protected internal override string ViewName { get { return "GridView"; } }

        /// <summary>The number of rows (all the data source's rows: nothing is grouped or filtered here).</summary>
        public int RowCount { get { return _rows?.Count ?? 0; } }

        /// <summary>The number of data rows.</summary>
        public int DataRowCount { get { return RowCount; } }

        /// <summary>The handle of the focused row (GridControl.InvalidRowHandle when there are no rows).</summary>
        public int FocusedRowHandle
        {
            get { return _focusedRowHandle; }
            set
            {
                if (IsDataRow(value) || value == GridControl.InvalidRowHandle)
                {
                    _focusedRowHandle = value;
                    SyncTable();
                }
            }
        }

        internal GridViewInfo GridViewInfo { get { return ViewInfo as GridViewInfo ?? new GridViewInfo(this); } }

        /// <summary>The visible columns in their order.</summary>
        internal List<GridColumn> VisibleColumns
        {
            get { return Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList(); }
        }

        private bool IsShown { get { return GridControl != null && GridControl.MainView == this && !IsInitializing; } }

        private DataGridView Table { get { return GridControl?.Table; } }

        /// <summary>The data source row of this handle (null for no row).</summary>
        public object GetRow(int rowHandle)
        {
            return IsDataRow(rowHandle) ? _rows[rowHandle] : null;
        }

        /// <summary>The row's position in the data source.</summary>
        public int GetDataSourceRowIndex(int rowHandle)
        {
            return IsDataRow(rowHandle) ? rowHandle : GridControl.InvalidRowHandle;
        }

        /// <summary>True when the handle points at a row of the view.</summary>
        public bool IsValidRowHandle(int rowHandle)
        {
            return IsDataRow(rowHandle);
        }

        /// <summary>The handle of the data source row at this position.</summary>
        public int GetRowHandle(int dataSourceIndex)
        {
            return IsDataRow(dataSourceIndex) ? dataSourceIndex : GridControl.InvalidRowHandle;
        }

        /// <summary>The handles of the selected rows, in order (the focused row when MultiSelect is off).</summary>
        public int[] GetSelectedRows()
        {
            if (!OptionsSelection.MultiSelect)
            {
                return IsDataRow(_focusedRowHandle) ? new[] { _focusedRowHandle } : new int[0];
            }
            return _selected.ToArray();
        }

        /// <summary>Selects the row (with MultiSelect off: focuses it).</summary>
        public void SelectRow(int rowHandle)
        {
            if (!IsDataRow(rowHandle))
            {
                return;
            }
            if (OptionsSelection.MultiSelect)
            {
                _selected.Add(rowHandle);
                SyncTable();
            }
            else
            {
                FocusedRowHandle = rowHandle;
            }
        }

        public void UnselectRow(int rowHandle)
        {
            if (_selected.Remove(rowHandle))
            {
                SyncTable();
            }
        }

        /// <summary>Rows are not grouped here, so there are no group rows to open.</summary>
        public void ExpandAllGroups()
        {
        }

        /// <summary>Rows are not grouped here, so there are no group rows to close.</summary>
        public void CollapseAllGroups()
        {
        }

        /// <summary>Detail views are not drawn here, so a master row has no details to open.</summary>
        public void ExpandMasterRow(int rowHandle)
        {
        }

        /// <summary>Detail views are not drawn here, so there are no open details to close.</summary>
        public void CollapseAllDetails()
        {
        }

        /// <summary>The text of the focused cell (the focused row in the focused column, else the first visible one).</summary>
        public string GetFocusedDisplayText()
        {
            GridColumn column = _focusedColumn != null && _focusedColumn.Visible ? _focusedColumn : VisibleColumns.FirstOrDefault();
            return IsDataRow(_focusedRowHandle) && column != null ? GetDisplayText(_focusedRowHandle, column) : string.Empty;
        }

        /// <summary>What is at this point of the grid control.</summary>
        public GridHitInfo CalcHitInfo(Point point)
        {
            return GridViewInfo.CalcHitInfo(point);
        }

        /// <summary>Opens the column chooser: a window listing the columns, checked when visible; checking shows or hides one.</summary>
        public void ShowCustomization()
        {
            if (_customization != null && !_customization.IsDisposed)
            {
                _customization.Activate();
                return;
            }
            _customization = new Form { Text = "Customization", Size = new Size(220, 300), FormBorderStyle = FormBorderStyle.SizableToolWindow, ShowInTaskbar = false };
            CheckedListBox list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
            List<GridColumn> columns = Columns.ToList();
            foreach (GridColumn column in columns)
            {
                list.Items.Add(column.Caption ?? column.FieldName, column.Visible);
            }
            list.ItemCheck += (sender, e) => columns[e.Index].Visible = e.NewValue == CheckState.Checked;
            _customization.Controls.Add(list);
            Form owner = GridControl?.FindForm();
            if (owner != null)
            {
                _customization.Show(owner);
            }
            else
            {
                _customization.Show();
            }
        }

        /// <summary>Opens the print dialog and prints the rows.</summary>
        public void PrintDialog()
        {
            using (PrintDocument document = GridPrint.CreateDocument(this))
            using (PrintDialog dialog = new PrintDialog { Document = document, UseEXDialog = true })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    document.Print();
                }
            }
        }

        /// <summary>Opens the print preview of the rows.</summary>
        public void ShowRibbonPrintPreview()
        {
            using (PrintDocument document = GridPrint.CreateDocument(this))
            using (PrintPreviewDialog preview = new PrintPreviewDialog { Document = document })
            {
                preview.ShowDialog();
            }
        }

        internal override BaseViewInfo CreateDefaultViewInfo()
        {
            return new GridViewInfo(this);
        }

        /// <summary>The rows that printing and exporting take.</summary>
        internal IEnumerable<int> OutputRows()
        {
            return OptionsPrint.PrintSelectedRowsOnly ? GetSelectedRows() : Enumerable.Range(0, RowCount);
        }

        /// <summary>The value of a cell: the row's field for a bound column, else what CustomUnboundColumnData gives.</summary>
        internal object GetCellValue(int rowHandle, GridColumn column)
        {
            object row = _rows[rowHandle];
            if (column.UnboundType == UnboundColumnType.Bound)
            {
                return DataHelper.GetValue(row, column.FieldName);
            }
            CustomColumnDataEventArgs e = new CustomColumnDataEventArgs(column, row, null);
            CustomUnboundColumnData?.Invoke(this, e);
            return e.Value;
        }

        /// <summary>The text of a cell (token texts for a token editor; empty for images).</summary>
        internal string GetDisplayText(int rowHandle, GridColumn column)
        {
            object value = GetCellValue(rowHandle, column);
            RepositoryItemTokenEdit tokens = column.ColumnEdit as RepositoryItemTokenEdit;
            if (tokens != null)
            {
                return tokens.GetDisplayText(value);
            }
            return value is Image ? string.Empty : Convert.ToString(value);
        }

        internal override void SaveLayoutCore(XElement root)
        {
            foreach (GridColumn column in Columns)
            {
                root.Add(new XElement("Column",
                    new XAttribute("Name", column.Name ?? string.Empty),
                    new XAttribute("FieldName", column.FieldName ?? string.Empty),
                    new XAttribute("Caption", column.Caption ?? string.Empty),
                    new XAttribute("Visible", column.Visible),
                    new XAttribute("VisibleIndex", column.VisibleIndex),
                    new XAttribute("Width", column.Width)));
            }
        }

        /// <summary>Applies the saved columns to the columns of the same name (or, unnamed, of the same field); others keep theirs.</summary>
        internal override void RestoreLayoutCore(XElement root)
        {
            foreach (XElement saved in root.Elements("Column"))
            {
                string name = (string)saved.Attribute("Name");
                string fieldName = (string)saved.Attribute("FieldName");
                GridColumn column = Columns.FirstOrDefault(c => !string.IsNullOrEmpty(name) && c.Name == name)
                    ?? Columns.FirstOrDefault(c => string.IsNullOrEmpty(name) && string.IsNullOrEmpty(c.Name) && (c.FieldName ?? string.Empty) == fieldName);
                if (column != null)
                {
                    string caption = (string)saved.Attribute("Caption");
                    column.SetLayout(caption.Length == 0 ? null : caption, (int)saved.Attribute("Width"), (bool)saved.Attribute("Visible"), (int)saved.Attribute("VisibleIndex"));
                }
            }
            Columns.FirstOrDefault()?.Renumber();
            Render();
        }

        internal override void OnGridControlChanged()
        {
            _dragDrop?.Hook(Table);
            if (GridControl != null && GridControl.MainView == this)
            {
                OnDataSourceChanged();
            }
        }

        /// <summary>Takes the rows of the grid's data source (creating columns for their fields when asked to) and shows them.</summary>
        internal void OnDataSourceChanged()
        {
            if (_bindingList != null)
            {
                _bindingList.ListChanged -= OnListChanged;
            }
            _rows = GridControl != null && GridControl.MainView == this ? DataHelper.GetList(GridControl.DataSource) : null;
            _bindingList = _rows as IBindingList;
            if (_bindingList != null)
            {
                _bindingList.ListChanged += OnListChanged;
            }
            if (_rows != null && OptionsBehavior.AutoPopulateColumns && Columns.Count == 0)
            {
                foreach (PropertyDescriptor field in DataHelper.GetFields(_rows))
                {
                    Columns.Add(new GridColumn { FieldName = field.Name, Caption = field.DisplayName, Visible = true });
                }
            }
            ClampFocus();
            Render();
        }

        internal void OnColumnChanged(GridColumn column)
        {
            Render();
        }

        /// <summary>Shows the view's columns and rows in the grid's table, then its focus and selection.</summary>
        internal void Render()
        {
            if (!IsShown)
            {
                return;
            }
            DataGridView table = Table;
            _syncing = true;
            try
            {
                table.SuspendLayout();
                table.Rows.Clear();
                table.Columns.Clear();
                table.MultiSelect = OptionsSelection.MultiSelect;
                table.ReadOnly = !OptionsBehavior.Editable;
                table.AutoSizeColumnsMode = OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
                table.ScrollBars = _horzScrollVisibility == ScrollVisibility.Never ? ScrollBars.Vertical : ScrollBars.Both;
                bool wrapHeaders = OptionsView.ColumnHeaderAutoHeight == DefaultBoolean.True;
                table.ColumnHeadersDefaultCellStyle.WrapMode = wrapHeaders ? DataGridViewTriState.True : DataGridViewTriState.False;
                table.ColumnHeadersHeightSizeMode = wrapHeaders ? DataGridViewColumnHeadersHeightSizeMode.AutoSize : DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
                if (OptionsSelection.MultiSelect && OptionsSelection.MultiSelectMode == GridMultiSelectMode.CheckBoxRowSelect)
                {
                    table.Columns.Add(new DataGridViewCheckBoxColumn
                    {
                        Name = SelectorColumnName,
                        HeaderText = string.Empty,
                        Width = Math.Max(2, OptionsSelection.CheckBoxSelectorColumnWidth),
                        AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                        Resizable = DataGridViewTriState.False,
                        ReadOnly = true,
                        SortMode = DataGridViewColumnSortMode.NotSortable
                    });
                }
                List<GridColumn> columns = VisibleColumns;
                foreach (GridColumn column in columns)
                {
                    table.Columns.Add(CreateTableColumn(column));
                }
                int offset = table.Columns.Count - columns.Count;
                for (int handle = 0; handle < RowCount; handle++)
                {
                    object[] cells = new object[table.Columns.Count];
                    for (int i = 0; i < columns.Count; i++)
                    {
                        cells[offset + i] = GetTableValue(handle, columns[i]);
                    }
                    table.Rows.Add(cells);
                }
                GridControl.Footer.Visible = OptionsView.ShowFooter;
                GridControl.Footer.Text = SummaryText(columns);
            }
            finally
            {
                table.ResumeLayout();
                _syncing = false;
            }
            SyncTable();
        }

        /// <summary>Shows the focus and the selection in the table.</summary>
        internal void SyncTable()
        {
            if (!IsShown)
            {
                return;
            }
            DataGridView table = Table;
            _syncing = true;
            try
            {
                if (table.IsHandleCreated && IsDataRow(_focusedRowHandle) && _focusedRowHandle < table.Rows.Count)
                {
                    DataGridViewColumn first = table.Columns.GetFirstColumn(DataGridViewElementStates.Visible);
                    if (first != null)
                    {
                        int column = table.CurrentCell != null ? table.CurrentCell.ColumnIndex : first.Index;
                        table.CurrentCell = table.Rows[_focusedRowHandle].Cells[column];
                    }
                }
                bool selector = table.Columns.Contains(SelectorColumnName);
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    bool selected = IsRowSelected(i);
                    if (table.Rows[i].Selected != selected)
                    {
                        table.Rows[i].Selected = selected;
                    }
                    if (selector)
                    {
                        table.Rows[i].Cells[SelectorColumnName].Value = selected;
                    }
                }
            }
            finally
            {
                _syncing = false;
            }
            GridControl.UpdateNavigator();
        }

        /// <summary>The user selected rows in the table (changes the table makes by itself while it has no focus are ignored).</summary>
        internal void OnTableSelectionChanged()
        {
            if (_syncing || !OptionsSelection.MultiSelect || !Table.ContainsFocus)
            {
                return;
            }
            _selected.Clear();
            foreach (DataGridViewRow row in Table.SelectedRows)
            {
                _selected.Add(row.Index);
            }
            SyncTable();
        }

        /// <summary>The user moved to a cell of the table (changes the table makes by itself while it has no focus are ignored).</summary>
        internal void OnTableCurrentCellChanged()
        {
            DataGridViewCell cell = Table.CurrentCell;
            if (_syncing || cell == null || !Table.ContainsFocus)
            {
                return;
            }
            _focusedRowHandle = cell.RowIndex;
            _focusedColumn = Table.Columns[cell.ColumnIndex].Tag as GridColumn ?? _focusedColumn;
            GridControl.UpdateNavigator();
        }

        /// <summary>An edited cell: the value goes to the row's field (bound) or to CustomUnboundColumnData (unbound).</summary>
        internal void OnTableCellValueChanged(DataGridViewCellEventArgs e)
        {
            GridColumn column = e.ColumnIndex >= 0 ? Table.Columns[e.ColumnIndex].Tag as GridColumn : null;
            if (_syncing || e.RowIndex < 0 || column == null || !IsDataRow(e.RowIndex))
            {
                return;
            }
            object value = Table.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            object row = _rows[e.RowIndex];
            if (column.UnboundType == UnboundColumnType.Bound)
            {
                DataHelper.SetValue(row, column.FieldName, value);
            }
            else
            {
                CustomUnboundColumnData?.Invoke(this, new CustomColumnDataEventArgs(column, row, value));
            }
        }

        /// <summary>A click on a selector check box toggles the row's selection; on a button cell it clicks the button under the pointer.</summary>
        internal void OnTableCellMouseClick(DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.Button != MouseButtons.Left || !IsDataRow(e.RowIndex))
            {
                return;
            }
            DataGridViewColumn tableColumn = Table.Columns[e.ColumnIndex];
            if (tableColumn.Name == SelectorColumnName)
            {
                if (!_selected.Remove(e.RowIndex))
                {
                    _selected.Add(e.RowIndex);
                }
                SyncTable();
                return;
            }
            RepositoryItemButtonEdit buttonEdit = (tableColumn.Tag as GridColumn)?.ColumnEdit as RepositoryItemButtonEdit;
            if (buttonEdit != null && tableColumn is DataGridViewButtonColumn)
            {
                List<EditorButton> buttons = buttonEdit.Buttons.Where(b => b.Visible).ToList();
                if (buttons.Count > 0)
                {
                    buttons[Math.Min(buttons.Count - 1, e.X * buttons.Count / Math.Max(1, tableColumn.Width))].PerformClick();
                }
            }
        }

        /// <summary>A right click raises PopupMenuShowing and shows the menu the handler leaves.</summary>
        internal void OnTableMouseUp(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            GridHitInfo hit = CalcHitInfo(new Point(e.X + Table.Left, e.Y + Table.Top));
            PopupMenuShowingEventArgs args = new PopupMenuShowingEventArgs(hit);
            PopupMenuShowing?.Invoke(this, args);
            args.Menu?.Show(Table, e.Location);
        }

        internal void OnTableKeyDown(KeyEventArgs e)
        {
            KeyDown?.Invoke(this, e);
        }

        /// <summary>A column resized on screen keeps its new width (within MaxWidth) when the columns do not share the width.</summary>
        internal void OnTableColumnWidthChanged(DataGridViewColumnEventArgs e)
        {
            GridColumn column = e.Column.Tag as GridColumn;
            if (_syncing || column == null || OptionsView.ColumnAutoWidth)
            {
                return;
            }
            if (column.MaxWidth > 0 && e.Column.Width > column.MaxWidth)
            {
                _syncing = true;
                e.Column.Width = column.MaxWidth;
                _syncing = false;
            }
            column.SetWidth(e.Column.Width);
        }

        /// <summary>Columns moved on screen keep their new order.</summary>
        internal void OnTableColumnDisplayIndexChanged()
        {
            if (_syncing)
            {
                return;
            }
            foreach (DataGridViewColumn tableColumn in Table.Columns)
            {
                (tableColumn.Tag as GridColumn)?.SetPlace(true, tableColumn.DisplayIndex);
            }
            Columns.FirstOrDefault()?.Renumber();
        }

        /// <summary>A text column whose editor has a context image draws it beside the text.</summary>
        internal void OnTableCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            RepositoryItemTextEdit textEdit = e.ColumnIndex >= 0 && e.RowIndex >= 0 ? (Table.Columns[e.ColumnIndex].Tag as GridColumn)?.ColumnEdit as RepositoryItemTextEdit : null;
            Image image = textEdit?.ContextImageOptions.Image;
            if (image == null || textEdit is RepositoryItemButtonEdit)
            {
                return;
            }
            e.PaintBackground(e.ClipBounds, (e.State & DataGridViewElementStates.Selected) != 0);
            int size = Math.Max(1, e.CellBounds.Height - 4);
            bool near = textEdit.ContextImageOptions.Alignment == ContextImageAlignment.Near;
            Rectangle imageBounds = new Rectangle(near ? e.CellBounds.Left + 2 : e.CellBounds.Right - size - 2, e.CellBounds.Top + 2, size, size);
            e.Graphics.DrawImage(image, imageBounds);
            Rectangle text = new Rectangle(near ? imageBounds.Right + 2 : e.CellBounds.Left + 2, e.CellBounds.Top, e.CellBounds.Width - size - 6, e.CellBounds.Height);
            Color color = (e.State & DataGridViewElementStates.Selected) != 0 ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor;
            TextRenderer.DrawText(e.Graphics, Convert.ToString(e.FormattedValue), e.CellStyle.Font, text, color, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            e.Handled = true;
        }

        /// <summary>The insert mark of a drag over the view.</summary>
        internal void PaintInsertIndicator(Graphics g)
        {
            if (_insertIndicatorY.HasValue)
            {
                int y = _insertIndicatorY.Value - Table.Top;
                using (Pen pen = new Pen(SystemColors.Highlight, 2))
                {
                    g.DrawLine(pen, 0, y, Table.ClientSize.Width, y);
                }
            }
        }

        void IDragDropOwner.SetDragDropBehavior(DragDropBehavior behavior)
        {
            _dragDrop = behavior;
            behavior?.Hook(Table);
        }

        /// <summary>The rows dragged from a point of the table: the selected rows when it is on one of them, else its row.</summary>
        object IDragDropOwner.GetDragData(Point clientPoint)
        {
            int row = Table.HitTest(clientPoint.X, clientPoint.Y).RowIndex;
            if (!IsDataRow(row))
            {
                return null;
            }
            return IsRowSelected(row) ? GetSelectedRows() : new[] { row };
        }

        void IDragDropOwner.ShowInsertIndicator(object location)
        {
            _insertIndicatorY = location as int?;
            Table?.Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_bindingList != null)
                {
                    _bindingList.ListChanged -= OnListChanged;
                }
                _customization?.Dispose();
            }
            base.Dispose(disposing);
        }

        private bool IsDataRow(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < RowCount;
        }

        private bool IsRowSelected(int rowHandle)
        {
            return OptionsSelection.MultiSelect ? _selected.Contains(rowHandle) : rowHandle == _focusedRowHandle;
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            ClampFocus();
            Render();
        }

        /// <summary>The focus stays on a row while there are rows (the first one at the start); selections of gone rows are dropped.</summary>
        private void ClampFocus()
        {
            int count = RowCount;
            _selected.RemoveWhere(h => h >= count);
            _focusedRowHandle = count == 0 ? GridControl.InvalidRowHandle
                : _focusedRowHandle < 0 ? 0 : Math.Min(_focusedRowHandle, count - 1);
        }

        /// <summary>The table column showing a view column, by its editor: picture, check box, buttons or text.</summary>
        private DataGridViewColumn CreateTableColumn(GridColumn column)
        {
            DataGridViewColumn tableColumn;
            RepositoryItemButtonEdit buttonEdit = column.ColumnEdit as RepositoryItemButtonEdit;
            if (column.ColumnEdit is RepositoryItemPictureEdit)
            {
                RepositoryItemPictureEdit pictureEdit = (RepositoryItemPictureEdit)column.ColumnEdit;
                tableColumn = new DataGridViewImageColumn
                {
                    ImageLayout = pictureEdit.SizeMode == PictureSizeMode.Clip ? DataGridViewImageCellLayout.Normal
                        : pictureEdit.SizeMode == PictureSizeMode.Stretch ? DataGridViewImageCellLayout.Stretch : DataGridViewImageCellLayout.Zoom
                };
                tableColumn.DefaultCellStyle.NullValue = null;
            }
            else if (column.ColumnEdit is RepositoryItemCheckEdit)
            {
                tableColumn = new DataGridViewCheckBoxColumn();
            }
            else if (buttonEdit != null && buttonEdit.TextEditStyle == TextEditStyles.HideTextEditor)
            {
                tableColumn = new DataGridViewButtonColumn();
            }
            else
            {
                tableColumn = new DataGridViewTextBoxColumn();
            }
            tableColumn.Tag = column;
            tableColumn.Name = column.Name ?? column.FieldName;
            tableColumn.HeaderText = column.Caption ?? column.FieldName;
            tableColumn.MinimumWidth = Math.Max(2, column.MinWidth);
            tableColumn.Width = Math.Max(tableColumn.MinimumWidth, column.ShownWidth);
            tableColumn.FillWeight = Math.Max(1, column.ShownWidth);
            tableColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            tableColumn.ReadOnly = !column.OptionsColumn.AllowEdit || (column.ColumnEdit?.ReadOnly ?? false) || tableColumn is DataGridViewButtonColumn;
            return tableColumn;
        }

        /// <summary>What a table cell holds for a view cell: the image, the check state, the buttons' texts, or the text.</summary>
        private object GetTableValue(int rowHandle, GridColumn column)
        {
            if (column.ColumnEdit is RepositoryItemPictureEdit)
            {
                return GetCellValue(rowHandle, column) as Image;
            }
            if (column.ColumnEdit is RepositoryItemCheckEdit)
            {
                return (GetCellValue(rowHandle, column) as bool?) ?? false;
            }
            RepositoryItemButtonEdit buttonEdit = column.ColumnEdit as RepositoryItemButtonEdit;
            if (buttonEdit != null && buttonEdit.TextEditStyle == TextEditStyles.HideTextEditor)
            {
                return string.Join(" | ", buttonEdit.Buttons.Where(b => b.Visible).Select(b => b.DisplayText));
            }
            return GetDisplayText(rowHandle, column);
        }

        /// <summary>The footer line: each visible column's summaries, "caption: value".</summary>
        private string SummaryText(List<GridColumn> columns)
        {
            List<string> parts = new List<string>();
            foreach (GridColumn column in columns)
            {
                foreach (GridColumnSummaryItem item in column.Summary)
                {
                    GridColumn source = Columns.FirstOrDefault(c => c.FieldName == item.FieldName);
                    List<object> values = Enumerable.Range(0, RowCount)
                        .Select(h => source != null ? GetCellValue(h, source) : DataHelper.GetValue(_rows[h], item.FieldName)).ToList();
                    parts.Add((column.Caption ?? column.FieldName) + ": " + item.Format(item.Compute(values)));
                }
            }
            return string.Join("    ", parts);
        }
    }
}
