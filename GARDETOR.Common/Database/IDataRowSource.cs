/*
 * Source of data rows. It creates rows from a template or by copying chosen columns of another
 * row, and finds rows by condition or by primary key values. It raises paired -ing and -ed events
 * for adding, changing and deleting rows, where the -ing events carry cancelable arguments.
 */
#region Using Directives

using GARDETOR.Common.Database.MetaQuery;
using System.Collections;

#endregion Using Directives

namespace GARDETOR.Common.Database
{
    public interface IDataRowSource
    {
        IDataRowTemplate DefaultTemplate { get; }

        IDataRowCollection Rows { get; }
        IDataRowCollection RowsReadOnly { get; }
        
        IList Templates { get; }
        
        IDataRow CreateRow(IDataRowTemplate template);
        IDataRow CreateRow(IDataRow dataRowToCopy, IEnumerable dataSourceColumns);

        ISelectionSet Find(ICondition condition);
        IDataRow Find(object[] primaryKeyValues);

        event DataRowAdded DataRowAdded;
        event DataRowAdding DataRowAdding;
        event DataRowChanged DataRowChanged;
        event DataRowChanging DataRowChanging;
        event DataRowDeleted DataRowDeleted;
        event DataRowDeleting DataRowDeleting;
    }
}
