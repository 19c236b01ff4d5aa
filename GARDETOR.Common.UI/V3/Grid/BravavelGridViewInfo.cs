using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace GARDETOR.Common.UI.V3.Grid
{
    /// <summary>
    /// The view info (layout and painting data) of a BravavelGridView, created by BravavelGridViewInfoRegistrator;
    /// it lays the view out as a GridView's.
    /// </summary>
    public class BravavelGridViewInfo : GridViewInfo
    {
        public BravavelGridViewInfo(BravavelGridView gridView) : base(gridView)
        {
        }
    }
}
