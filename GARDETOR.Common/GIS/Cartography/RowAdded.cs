/*
 * Callback type raised by a map after a table row was added.
 */
using GARDETOR.Common.GIS.Cartography;

namespace GARDETOR.Common.GIS.Cartography
{
    public delegate void RowAdded (IMap sender, MapTableRowEventArgs eventArgs);
}
