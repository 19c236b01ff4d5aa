// Stand-in for DevExpress.XtraGrid.Registrator, .Menu and the view-info classes: a view registrator names a kind of view and
// creates its views and view infos; a grid control keeps the registrators of the views it can create. A view info answers
// where things are in the view (hit tests, row bounds) from the table that shows it. The grid view menu is a popup menu of
// a view.
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Registrator
{
    /// <summary>A kind of view: its name, and how its views and view infos are created.</summary>
    public abstract class BaseInfoRegistrator
    {
        public abstract string ViewName { get; }

        public abstract BaseView CreateView(GridControl grid);

        public abstract BaseViewInfo CreateViewInfo(BaseView view);
    }

    /// <summary>The grid view kind ("GridView").</summary>
    public class GridInfoRegistrator : BaseInfoRegistrator
    {
        public override string ViewName { get { return "GridView"; } }

        public override BaseView CreateView(GridControl grid)
        {
            return new GridView(grid);
        }

        public override BaseViewInfo CreateViewInfo(BaseView view)
        {
            return new GridViewInfo((GridView)view);
        }
    }

    /// <summary>The view kinds of a grid, by name.</summary>
    public class InfoCollection : Collection<BaseInfoRegistrator>
    {
        /// <summary>The registrator of this view name (the last one added wins; null when none).</summary>
        public BaseInfoRegistrator this[string viewName] { get { return this.LastOrDefault(r => r.ViewName == viewName); } }
    }
}

namespace DevExpress.XtraGrid.Views.Base.ViewInfo
{
    /// <summary>Where the parts of a view are.</summary>
    public class BaseViewInfo
    {
        public BaseViewInfo(BaseView view)
        {
            View = view;
        }

        public BaseView View { get; private set; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    /// <summary>What is at a point of a grid view: a row (its handle).</summary>
    public class GridHitInfo
    {
        internal GridHitInfo(int rowHandle)
        {
            RowHandle = rowHandle;
        }

        /// <summary>The row's handle (GridControl.InvalidRowHandle when the point is on no row).</summary>
        public int RowHandle { get; private set; }

        public bool InRow { get { return RowHandle != GridControl.InvalidRowHandle; } }
    }

    /// <summary>Where the rows and cells of a grid view are, read from the table showing it.</summary>
    public class GridViewInfo : BaseViewInfo
    {
        public GridViewInfo(GridView view) : base(view)
        {
        }

        public new GridView View { get { return (GridView)base.View; } }

        /// <summary>The row at this point of the grid control.</summary>
        public virtual GridHitInfo CalcHitInfo(Point point)
        {
            DataGridView table = View.GridControl?.Table;
            int row = table == null ? -1 : table.HitTest(point.X - table.Left, point.Y - table.Top).RowIndex;
            return new GridHitInfo(row >= 0 ? row : GridControl.InvalidRowHandle);
        }

        /// <summary>The bounds of a row in the grid control (empty when it is not on screen).</summary>
        public virtual Rectangle GetRowBounds(int rowHandle)
        {
            DataGridView table = View.GridControl?.Table;
            if (table == null || rowHandle < 0 || rowHandle >= table.Rows.Count)
            {
                return Rectangle.Empty;
            }
            Rectangle bounds = table.GetRowDisplayRectangle(rowHandle, false);
            bounds.Offset(table.Location);
            return bounds;
        }
    }
}

namespace DevExpress.XtraGrid.Menu
{
    /// <summary>A popup menu of a grid view.</summary>
    public class GridViewMenu : DXPopupMenu
    {
        public GridViewMenu(GridView view)
        {
            View = view;
        }

        public GridView View { get; private set; }
    }
}
