/*
 * Callback type raised by a map after a table row was changed.
 */
using GARDETOR.Common.GIS.Cartography;

namespace GARDETOR.Common.GIS.Cartography
{
    public delegate void RowChanged (IMap sender, MapTableRowEventArgs eventArgs);
}
