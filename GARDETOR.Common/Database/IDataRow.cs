/*
 * One row of an IDataTable, readable and writable by column position or by IColumnIdentifier. It
 * also exposes its column schemas and its IDataRowTemplate.
 */
#region Using Directives

using GARDETOR.Common.Core.Print;
using GARDETOR.Common.Database.Schema;

#endregion Using Directives

namespace GARDETOR.Common.Database
{
    public interface IDataRow
    {
        IColumnSchemaCollection ColumnSchemas { get; }

        string DisplayName { get; }

        string RowAlias { get; }
        
        IDataTable Table { get; }
        
        IDataRowTemplate Template { get; }

        object this[int ordinalPosition] { get; set; }
        
        object this[IColumnIdentifier column] { get; set; }

        void AcceptChanges();
        void Delete();
        /// <summary>
        /// Formats one column's value as display text, using the given print format information.
        /// </summary>
        string GetDisplayValue(IColumnIdentifier columnIdentifier, IPrintFormatInformation printFormatInformation);
    }
}
