/*
 * Carries one column value being copied from a source row to a destination row, together with the
 * column identifier, and lets handlers cancel the transfer.
 */
using System;
using GARDETOR.Common.Database;
using GARDETOR.Common.Database.Schema;

namespace GARDETOR.Common.Database.Data
{
    public class CopyDataRowManagerTransferColumnValueEventargs : EventArgs
    {
        public CopyDataRowManagerTransferColumnValueEventargs(IDataRow dataRowSource, IDataRow dataRowDestination, IColumnIdentifier columnIdentifier, object value)
        {
            DataRowSource = dataRowSource;
            DataRowDestination = dataRowDestination;
            ColumnIdentifier = columnIdentifier;
            Value = value;
        }

        public bool Cancel { get; set; }
        public IDataRow DataRowSource { get; }
        public IDataRow DataRowDestination { get; }
        public IColumnIdentifier ColumnIdentifier { get; }
        /// <summary>
        /// Value alone among the row data is settable, so a handler can replace it.
        /// </summary>
        public object Value { get; set; }
    }
}
