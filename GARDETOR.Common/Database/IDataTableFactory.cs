/*
 * Converts between IDataTable and a framework data table passed as object. It also builds
 * compatible tables, either from such a table or from column schemas and a primary key. Because
 * the table is typed as object, a wrong argument type is not caught at compile time.
 */
#region Using Directives

using GARDETOR.Common.Core;
using GARDETOR.Common.Database.Schema;
using System.Collections;

#endregion Using Directives

namespace GARDETOR.Common.Database
{
    public interface IDataTableFactory
    {
        object ConvertToMicrosoftDataTable(IDataTable dataTable);

        IDataTable Create(object microsoftDataTable, IBasicFrame basicFrame);

        IDataTable CreateMicrosoftCompatibleDataTable(object microsoftDataTable, IBasicFrame basicFrame);
        
        IDataTable CreateMicrosoftCompatibleDataTable(
                                                        IEnumerable columnSchemas,
                                                        IColumnSchema[] primaryKey,
                                                        IBasicFrame basicFrame);
    }
}
