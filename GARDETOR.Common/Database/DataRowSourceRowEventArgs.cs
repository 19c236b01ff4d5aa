/*
 * Event arguments carrying a single data row, fixed at construction.
 */
using System;
using GARDETOR.Common.Database;

namespace GARDETOR.Common.Database
{
    public class DataRowSourceRowEventArgs : EventArgs
    {
        public DataRowSourceRowEventArgs(IDataRow dataRow)
        {
            DataRow = dataRow;
        }

        public IDataRow DataRow { get; }
    }
}
