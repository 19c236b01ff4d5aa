/*
 * Callback type raised by a map before a row changes, with cancelable args.
 */
using GARDETOR.Common.GIS.Cartography;

namespace GARDETOR.Common.GIS.Cartography
{
    public delegate void RowChanging (IMap sender, MapTableRowCancelableEventArgs eventArgs);
}
