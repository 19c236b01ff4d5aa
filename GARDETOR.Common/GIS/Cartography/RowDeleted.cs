/*
 * Callback type raised by a map after a table row was deleted.
 */
using GARDETOR.Common.GIS.Cartography;

namespace GARDETOR.Common.GIS.Cartography
{
    public delegate void RowDeleted (IMap sender, MapTableRowEventArgs eventArgs);
}
