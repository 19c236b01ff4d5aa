// Stand-in for DevExpress.XtraGrid (DevExpress' grid): the grid control is a WinForms control whose main view (a GridView,
// see Views) shows the rows of its DataSource in a DataGridView, with a footer line of the columns' summaries and an embedded
// record navigator when they are switched on. The control creates its views through the view registrators of its available
// views (RegisterAvailableViewsCore; the default view is CreateDefaultView's), keeps its view repository, level tree (detail
// views by relation; detail rows are not drawn here), the editors registered with it, and exports its main view's rows.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraGrid
{
    /// <summary>What a grid layout holds (here: the columns).</summary>
    public class OptionsLayoutGrid : OptionsLayoutBase
    {
    }

    /// <summary>A summary of a column's footer: its kind, the field it is computed over, and its text format ("{0}").</summary>
    public class GridColumnSummaryItem
    {
        public GridColumnSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat)
        {
            SummaryType = summaryType;
            FieldName = fieldName;
            DisplayFormat = displayFormat;
        }

        public SummaryItemType SummaryType { get; private set; }
        public string FieldName { get; private set; }
        public string DisplayFormat { get; private set; }

        /// <summary>The summary of these values (null for Custom and None, which this stand-in does not compute).</summary>
        internal object Compute(IList<object> values)
        {
            List<object> present = values.Where(v => v != null && !(v is DBNull)).ToList();
            switch (SummaryType)
            {
                case SummaryItemType.Count:
                    return present.Count;
                case SummaryItemType.Sum:
                    return present.Count == 0 ? 0m : present.Sum(v => Convert.ToDecimal(v));
                case SummaryItemType.Average:
                    return present.Count == 0 ? (object)null : present.Average(v => Convert.ToDecimal(v));
                case SummaryItemType.Min:
                    return present.Count == 0 ? null : present.Min();
                case SummaryItemType.Max:
                    return present.Count == 0 ? null : present.Max();
                default:
                    return null;
            }
        }

        /// <summary>The value written with DisplayFormat (or as it is without one).</summary>
        internal string Format(object value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            return string.IsNullOrEmpty(DisplayFormat) ? Convert.ToString(value) : string.Format(DisplayFormat, value);
        }
    }

    /// <summary>A level of the grid's level tree: a detail view template reached from its parent level through a relation.</summary>
    public class GridLevelNode
    {
        private readonly BaseView _levelTemplate;

        internal GridLevelNode(string relationName, BaseView levelTemplate)
        {
            RelationName = relationName;
            _levelTemplate = levelTemplate;
            Nodes = new GridLevelNodeCollection();
        }

        public string RelationName { get; private set; }
        public virtual BaseView LevelTemplate { get { return _levelTemplate; } }
        public GridLevelNodeCollection Nodes { get; private set; }
    }

    /// <summary>The root level: its template is the grid's main view.</summary>
    public class GridLevelTree : GridLevelNode
    {
        private readonly GridControl _grid;

        internal GridLevelTree(GridControl grid) : base(null, null) { _grid = grid; }

        public override BaseView LevelTemplate { get { return _grid.MainView; } }
    }

    /// <summary>The child levels of a level.</summary>
    public class GridLevelNodeCollection : Collection<GridLevelNode>
    {
        /// <summary>Adds a child level: the template view shown for the rows of the relation.</summary>
        public GridLevelNode Add(string relationName, BaseView template)
        {
            GridLevelNode node = new GridLevelNode(relationName, template);
            Add(node);
            return node;
        }
    }

    /// <summary>The views the grid keeps (designer views); adding one connects it to the grid.</summary>
    public class ViewRepositoryCollection : Collection<BaseView>
    {
        private readonly GridControl _grid;

        internal ViewRepositoryCollection(GridControl grid) { _grid = grid; }

        public void AddRange(BaseView[] views)
        {
            foreach (BaseView view in views)
            {
                if (!Contains(view))
                {
                    Add(view);
                }
            }
        }

        protected override void InsertItem(int index, BaseView item)
        {
            base.InsertItem(index, item);
            if (item.GridControl == null)
            {
                item.GridControl = _grid;
            }
        }
    }

    /// <summary>The views the grid shows.</summary>
    public class BaseViewCollection : ReadOnlyCollection<BaseView>
    {
        internal BaseViewCollection(IList<BaseView> views) : base(views) { }
    }

    /// <summary>The grid: its main view shows the rows of DataSource.</summary>
    public class GridControl : Control, ISupportInitialize
    {
        /// <summary>The handle of no row.</summary>
        public const int InvalidRowHandle = int.MinValue;

        private readonly InfoCollection _availableViews = new InfoCollection();
        private readonly ToolStrip _navigator;
        private readonly ToolStripLabel _position;
        private BaseView _mainView;
        private BaseView _defaultView;
        private object _dataSource;
        private int _initCount;

        public GridControl()
        {
            Table = new GridTable(this)
            {
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToOrderColumns = true,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                BackgroundColor = SystemColors.Window
            };
            Table.SelectionChanged += (sender, e) => MainGridView?.OnTableSelectionChanged();
            Table.CurrentCellChanged += (sender, e) => MainGridView?.OnTableCurrentCellChanged();
            Table.CellValueChanged += (sender, e) => MainGridView?.OnTableCellValueChanged(e);
            Table.CurrentCellDirtyStateChanged += (sender, e) =>
            {
                if (Table.IsCurrentCellDirty && Table.CurrentCell is DataGridViewCheckBoxCell)
                {
                    Table.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            };
            Table.CellMouseClick += (sender, e) => MainGridView?.OnTableCellMouseClick(e);
            Table.MouseUp += (sender, e) => MainGridView?.OnTableMouseUp(e);
            Table.ColumnWidthChanged += (sender, e) => MainGridView?.OnTableColumnWidthChanged(e);
            Table.ColumnDisplayIndexChanged += (sender, e) => MainGridView?.OnTableColumnDisplayIndexChanged();
            Table.CellPainting += (sender, e) => MainGridView?.OnTableCellPainting(e);
            Table.Paint += (sender, e) => MainGridView?.PaintInsertIndicator(e.Graphics);
            Table.HandleCreated += (sender, e) => MainGridView?.SyncTable();
            Footer = new Label { Dock = DockStyle.Bottom, Height = 20, TextAlign = ContentAlignment.MiddleLeft, BackColor = SystemColors.ControlLight, Visible = false };
            _navigator = new ToolStrip { Dock = DockStyle.Bottom, GripStyle = ToolStripGripStyle.Hidden, Visible = false };
            _position = new ToolStripLabel();
            _navigator.Items.Add(new ToolStripButton("|<", null, (s, e) => MoveFocus(int.MinValue)));
            _navigator.Items.Add(new ToolStripButton("<", null, (s, e) => MoveFocus(-1)));
            _navigator.Items.Add(_position);
            _navigator.Items.Add(new ToolStripButton(">", null, (s, e) => MoveFocus(1)));
            _navigator.Items.Add(new ToolStripButton(">|", null, (s, e) => MoveFocus(int.MaxValue)));
            Controls.Add(Table);
            Controls.Add(Footer);
            Controls.Add(_navigator);
            Size = new Size(400, 200);

            ViewCollection = new ViewRepositoryCollection(this);
            LevelTree = new GridLevelTree(this);
            RepositoryItems = new RepositoryItemCollection();
            RegisterAvailableViewsCore(_availableViews);
            _defaultView = CreateDefaultView();
            MainView = _defaultView;
        }

        /// <summary>The table showing the main view's rows.</summary>
        internal DataGridView Table { get; private set; }

        /// <summary>The main view as a grid view (null for none).</summary>
        internal GridView MainGridView { get { return _mainView as GridView; } }

        /// <summary>The footer line of the main view's summaries.</summary>
        internal Label Footer { get; private set; }

        internal bool IsInitializing { get { return _initCount > 0; } }

        /// <summary>The rows shown: a list, a DataTable or a DataView (null: no rows).</summary>
        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                _dataSource = value;
                (_mainView as GridView)?.OnDataSourceChanged();
            }
        }

        /// <summary>The view showing the rows; setting another replaces (and disposes) the default one the grid created.</summary>
        public BaseView MainView
        {
            get { return _mainView; }
            set
            {
                if (_mainView == value)
                {
                    return;
                }
                BaseView old = _mainView;
                _mainView = value;
                if (value != null)
                {
                    if (!ViewCollection.Contains(value))
                    {
                        ViewCollection.Add(value);
                    }
                    value.GridControl = this;
                }
                if (old != null && old == _defaultView)
                {
                    ViewCollection.Remove(old);
                    old.Dispose();
                    _defaultView = null;
                }
                (value as GridView)?.OnDataSourceChanged();
            }
        }

        public ViewRepositoryCollection ViewCollection { get; private set; }

        /// <summary>The views shown (the main view).</summary>
        public BaseViewCollection Views { get { return new BaseViewCollection(_mainView == null ? new List<BaseView>() : new List<BaseView> { _mainView }); } }

        public GridLevelNode LevelTree { get; private set; }
        public RepositoryItemCollection RepositoryItems { get; private set; }

        /// <summary>Shows the record navigator (first, previous, position, next, last) under the rows.</summary>
        public bool UseEmbeddedNavigator
        {
            get { return _navigator.Visible; }
            set
            {
                _navigator.Visible = value;
                UpdateNavigator();
            }
        }

        /// <summary>A view of the registered kind with this name (null when no registrator has the name).</summary>
        public virtual BaseView CreateView(string viewName)
        {
            BaseInfoRegistrator registrator = _availableViews[viewName];
            return registrator?.CreateView(this);
        }

        /// <summary>The registrator of the main view's kind.</summary>
        internal BaseInfoRegistrator GetRegistrator(string viewName)
        {
            return _availableViews[viewName];
        }

        public void ExportToXlsx(string filePath, XlsxExportOptionsEx options)
        {
            GridExport.ToXlsx((GridView)_mainView, filePath);
        }

        public void ExportToCsv(string filePath, CsvExportOptionsEx options)
        {
            GridExport.ToCsv((GridView)_mainView, filePath);
        }

        public void ExportToXls(string filePath)
        {
            GridExport.ToXls((GridView)_mainView, filePath);
        }

        public void BeginInit()
        {
            _initCount++;
        }

        public void EndInit()
        {
            if (_initCount > 0 && --_initCount == 0)
            {
                (_mainView as GridView)?.OnDataSourceChanged();
            }
        }

        /// <summary>Shows the focused row's position in the navigator.</summary>
        internal void UpdateNavigator()
        {
            GridView view = _mainView as GridView;
            int count = view?.RowCount ?? 0;
            int focused = view == null || view.FocusedRowHandle == InvalidRowHandle ? 0 : view.FocusedRowHandle + 1;
            _position.Text = focused + " / " + count;
        }

        /// <summary>The kinds of view this grid can create; the grid view is registered by default.</summary>
        protected virtual void RegisterAvailableViewsCore(InfoCollection collection)
        {
            collection.Add(new GridInfoRegistrator());
        }

        /// <summary>The view the grid starts with.</summary>
        protected virtual BaseView CreateDefaultView()
        {
            return CreateView("GridView");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (BaseView view in ViewCollection.ToList())
                {
                    view.Dispose();
                }
                foreach (RepositoryItem item in RepositoryItems)
                {
                    item.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void MoveFocus(int step)
        {
            GridView view = _mainView as GridView;
            if (view == null || view.RowCount == 0)
            {
                return;
            }
            int current = view.FocusedRowHandle == InvalidRowHandle ? 0 : view.FocusedRowHandle;
            long target = step == int.MinValue ? 0 : step == int.MaxValue ? view.RowCount - 1 : (long)current + step;
            view.FocusedRowHandle = (int)Math.Max(0, Math.Min(view.RowCount - 1, target));
        }

        /// <summary>The table: a key goes to the main view's KeyDown first; the table handles it only when the view did not.</summary>
        private class GridTable : DataGridView
        {
            private readonly GridControl _grid;

            public GridTable(GridControl grid)
            {
                _grid = grid;
            }

            protected override void OnKeyDown(KeyEventArgs e)
            {
                _grid.MainGridView?.OnTableKeyDown(e);
                if (!e.Handled)
                {
                    base.OnKeyDown(e);
                }
            }
        }
    }
}
