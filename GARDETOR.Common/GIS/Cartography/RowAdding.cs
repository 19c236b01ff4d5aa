/*
 * Callback type raised by a map before a row is added, with cancelable args.
 */
using GARDETOR.Common.GIS.Cartography;

namespace GARDETOR.Common.GIS.Cartography
{
    public delegate void RowAdding (IMap sender, MapTableRowCancelableEventArgs eventArgs);
}
