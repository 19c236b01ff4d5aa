/*
 * Defines the GIS table contract: a database table that is also a row source, with a bulk mode,
 * edit-session state, and a way to take a sub-table over chosen columns.
 */
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Logging;
using GARDETOR.Common.Database;
using GARDETOR.Common.Database.Schema;
using System.Collections;

namespace GARDETOR.Common.GIS.Data
{
    public interface ITable : GARDETOR.Common.Database.IDataTable, IRowSource
    {
        bool BulkModeActive { get; }
        bool EditSessionActive { get; }
        bool EditSessionStartRequiredForEdit { get; }
        void BulkModeStart();
        void BulkModeStop();
        /// <summary>
        /// The columns arrive as a non-generic enumerable, and the result is again an ITable, so a
        /// sub-table supports every member here.
        /// </summary>
        ITable GetSubTable(IEnumerable columns);

        event TableEditSessionActiveChanged EditSessionActiveChanged;
    }

    /// <summary>
    /// Handlers receive the table whose edit-session state is reported.
    /// </summary>
    public delegate void TableEditSessionActiveChanged(ITable sender);
}
