/*
 * Callback type receiving the layout manager and the path of the saved layout.
 */
using GARDETOR.Common.Core.FileSystem;

namespace GARDETOR.Common.GIS.Cartography
{
    public delegate void LayoutManagerLayoutSaved (ILayoutManager layoutManager, IFilePath outputFilePath);
}
