/*
 * A view that is itself an IDataTable, built on one primary table plus an untyped list of linked
 * tables.
 */
using System;
using System.Collections;
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Database.Schema;

namespace GARDETOR.Common.Database
{
    public interface IDataTableView : IDataTable, ITableSchema, IBasic, IDataRowSource, IDataset, IDisposable
    {
        IDataTable DataTablePrimary { get; }

        IList DataTablesLinked { get; }

        bool HasLinkedDataTables { get; }
    }
}
