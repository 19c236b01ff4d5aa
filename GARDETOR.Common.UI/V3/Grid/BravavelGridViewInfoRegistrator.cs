using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;

namespace GARDETOR.Common.UI.V3.Grid
{
    /// <summary>
    /// Registers the custom view under the name "BravavelGridView".
    /// BravavelGridControl.CreateDefaultView asks for the same string, so the two must match.
    /// </summary>
    public class BravavelGridViewInfoRegistrator : GridInfoRegistrator
    {
        public override string ViewName
        {
            get
            {
                return "BravavelGridView";
            }
        }
        public override BaseView CreateView(DevExpress.XtraGrid.GridControl grid)
        {
            // The cast yields null when grid is not an BravavelGridControl.
            return new BravavelGridView(grid as BravavelGridControl);
        }
        public override BaseViewInfo CreateViewInfo(BaseView view)
        {
            return new BravavelGridViewInfo(view as BravavelGridView);
        }
    }
}
