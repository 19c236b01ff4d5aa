/*
 * Map table row arguments with an added Cancel flag; the constructor forwards the table and row to
 * the base.
 */
using GARDETOR.Common.GIS.Data;

namespace GARDETOR.Common.GIS.Cartography
{
    public class MapTableRowCancelableEventArgs : MapTableRowEventArgs
    {
        public MapTableRowCancelableEventArgs(ITable table, IRow row)
            : base(table, row)
        {

        }

        public bool Cancel { get; set; }
    }
}
