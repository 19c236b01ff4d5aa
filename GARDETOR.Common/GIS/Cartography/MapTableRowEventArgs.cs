/*
 * Event arguments exposing a single map row, set once in the constructor.
 */
using GARDETOR.Common.GIS.Cartography;
using GARDETOR.Common.GIS.Data;
using System;

namespace GARDETOR.Common.GIS.Cartography
{
    public class MapTableRowEventArgs : EventArgs
    {
        /// <summary>
        /// The constructor.
        /// </summary>
        public MapTableRowEventArgs(ITable table, IRow row)
        {
            Row = row;
        }

        public IRow Row { get; }
    }
}
