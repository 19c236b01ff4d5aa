/*
 * Holds settable factories for column identifiers, column schemas and table schemas.
 */
using GARDETOR.Common.Database.Schema;

namespace GARDETOR.Common.Database
{
	public interface IEnvironmentSchema
	{
        IColumnIdentifierFactory ColumnIdentifierFactory { get; set; }
        IColumnSchemaFactory ColumnSchemaFactory { get; set; }
        ITableSchemaFactory TableSchemaFactory { get; set; }
	}
}
