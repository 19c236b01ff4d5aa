/*
 * A table that is also its own schema, a row source and a dataset, and reports whether rows may be
 * added, deleted or updated.
 */
#region Using Directives

using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Database.Schema;
using System;

#endregion Using Directives

namespace GARDETOR.Common.Database
{
    public interface IDataTable : ITableSchema, IBasic, IDataRowSource, IDataset, IDisposable
    {
        bool CanAddRows { get; }
        bool CanDeleteRows { get; }
        bool CanUpdateRows { get; }
    }
}
