/*
 * Callback type receiving the layout manager and a stream for the image being created.
 */
using System.IO;

namespace GARDETOR.Common.GIS.Cartography
{
    public delegate void LayoutManagerCreateImage (ILayoutManager layoutManager, Stream imageStream);
}
