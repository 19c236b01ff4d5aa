// Stand-in for DevExpress.XtraGrid.Columns (the grid's columns): a column keeps its field, caption, visibility and place
// among the visible columns, widths, editor and summaries; a change tells its view, which shows it again.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DevExpress.Data;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>Options of a column.</summary>
    public class OptionsColumn
    {
        private readonly GridColumn _column;
        private bool _allowEdit = true;

        internal OptionsColumn(GridColumn column) { _column = column; }

        /// <summary>Whether the user may edit the column's cells.</summary>
        public bool AllowEdit { get { return _allowEdit; } set { _allowEdit = value; _column.OnChanged(); } }
    }

    /// <summary>A column of a grid view. A new column is hidden until Visible is set.</summary>
    public class GridColumn
    {
        private string _caption;
        private string _fieldName;
        private string _name;
        private UnboundColumnType _unboundType;
        private bool _visible;
        private int _visibleIndex = -1;
        private int _width = 75;
        private int _minWidth = 20;
        private int _maxWidth;
        private RepositoryItem _columnEdit;
        private ShowButtonModeEnum _showButtonMode;

        public GridColumn()
        {
            OptionsColumn = new OptionsColumn(this);
            Summary = new GridColumnSummaryItemCollection(this);
        }

        public string Caption { get { return _caption; } set { _caption = value; OnChanged(); } }
        public string FieldName { get { return _fieldName; } set { _fieldName = value; OnChanged(); } }
        public string Name { get { return _name; } set { _name = value; OnChanged(); } }

        /// <summary>Bound: the values are the FieldName field of the rows; else they come from the view's CustomUnboundColumnData.</summary>
        public UnboundColumnType UnboundType { get { return _unboundType; } set { _unboundType = value; OnChanged(); } }

        public int Width { get { return _width; } set { _width = value; OnChanged(); } }
        public int MinWidth { get { return _minWidth; } set { _minWidth = value; OnChanged(); } }

        /// <summary>The largest width (0: no limit).</summary>
        public int MaxWidth { get { return _maxWidth; } set { _maxWidth = value; OnChanged(); } }

        public OptionsColumn OptionsColumn { get; private set; }
        public RepositoryItem ColumnEdit { get { return _columnEdit; } set { _columnEdit = value; OnChanged(); } }
        public ShowButtonModeEnum ShowButtonMode { get { return _showButtonMode; } set { _showButtonMode = value; OnChanged(); } }
        public GridColumnSummaryItemCollection Summary { get; private set; }

        /// <summary>The view the column belongs to.</summary>
        public GridView View { get; internal set; }

        /// <summary>Showing a hidden column puts it after the visible ones; hiding it takes it out of their order.</summary>
        public bool Visible
        {
            get { return _visible; }
            set
            {
                if (_visible != value)
                {
                    _visible = value;
                    _visibleIndex = value ? int.MaxValue : -1;
                    Renumber();
                    OnChanged();
                }
            }
        }

        /// <summary>The place among the visible columns (-1 when hidden).</summary>
        public int VisibleIndex
        {
            get { return _visible ? _visibleIndex : -1; }
        }

        /// <summary>The width shown: Width within MinWidth and MaxWidth.</summary>
        internal int ShownWidth
        {
            get
            {
                int width = System.Math.Max(_width, _minWidth);
                return _maxWidth > 0 ? System.Math.Min(width, _maxWidth) : width;
            }
        }

        /// <summary>Sets visibility and place without moving the other columns and without telling the view.</summary>
        internal void SetPlace(bool visible, int visibleIndex)
        {
            _visible = visible;
            _visibleIndex = visible ? visibleIndex : -1;
        }

        /// <summary>Sets the width without telling the view (the user resized the column on screen).</summary>
        internal void SetWidth(int width)
        {
            _width = width;
        }

        /// <summary>Sets what a layout holds of the column without telling the view.</summary>
        internal void SetLayout(string caption, int width, bool visible, int visibleIndex)
        {
            _caption = caption;
            _width = width;
            SetPlace(visible, visibleIndex);
        }

        /// <summary>Numbers the visible columns of the view 0, 1, ... in their order.</summary>
        internal void Renumber()
        {
            List<GridColumn> order = VisibleOrder();
            for (int i = 0; i < order.Count; i++)
            {
                order[i]._visibleIndex = i;
            }
        }

        internal void OnChanged()
        {
            View?.OnColumnChanged(this);
        }

        private List<GridColumn> VisibleOrder()
        {
            if (View == null)
            {
                return _visible ? new List<GridColumn> { this } : new List<GridColumn>();
            }
            return View.Columns.Where(c => c._visible).OrderBy(c => c._visibleIndex).ThenBy(c => View.Columns.IndexOf(c)).ToList();
        }
    }

    /// <summary>The columns of a view.</summary>
    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly GridView _view;

        internal GridColumnCollection(GridView view) { _view = view; }

        protected override void InsertItem(int index, GridColumn item)
        {
            item.View = _view;
            base.InsertItem(index, item);
            item.Renumber();
            _view.OnColumnChanged(item);
        }

        protected override void RemoveItem(int index)
        {
            GridColumn column = this[index];
            base.RemoveItem(index);
            column.View = null;
            _view.OnColumnChanged(null);
        }

        protected override void ClearItems()
        {
            foreach (GridColumn column in this)
            {
                column.View = null;
            }
            base.ClearItems();
            _view.OnColumnChanged(null);
        }
    }

    /// <summary>The summaries shown in a column's footer cell.</summary>
    public class GridColumnSummaryItemCollection : Collection<GridColumnSummaryItem>
    {
        private readonly GridColumn _column;

        internal GridColumnSummaryItemCollection(GridColumn column) { _column = column; }

        protected override void InsertItem(int index, GridColumnSummaryItem item)
        {
            base.InsertItem(index, item);
            _column.OnChanged();
        }
    }
}
