/*
 * Callback type raised before image creation, with layout manager and event args.
 */
using GARDETOR.Common.Core;

namespace GARDETOR.Common.GIS.Cartography
{
    public delegate void LayoutManagerPreCreateImage (ILayoutManager layoutManager, LayoutManagerPreCreateImageEventArgs e);
}
