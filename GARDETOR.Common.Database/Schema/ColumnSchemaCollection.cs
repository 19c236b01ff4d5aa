namespace GARDETOR.Common.Database.Schema
{
	using System.Collections;
	using System.Runtime.Serialization;

	/// <summary>
	/// Classe responsável pelo agrupamento de classes que representam esquemas de colunas
	/// </summary>
	[DataContract]
	internal class ColumnSchemaCollection : AColumnSchemaCollection
	{
		/// <summary>
		/// Construtor padrão que cria uma instância desta classe.
		/// </summary>
		/// <param name="columnSchemas">IEnumerable</param>
		/// <param name="tableSchema">Esquema da tabela</param>
		public ColumnSchemaCollection (IEnumerable columnSchemas, ITableSchema tableSchema) : base (columnSchemas, tableSchema)
		{
		}

		/// <summary>
		/// Cria um esquema de coluna
		/// </summary>
		/// <param name="columnSchema">Esquema da coluna</param>
		/// <param name="ordinalPosition">Posição da coluna na tabela</param>
		/// <param name="foreignKeySource">Fonte da chave estrangeira</param>
		/// <returns>Esquema da coluna</returns>
		protected override IColumnSchema CreateColumnSchema (IColumnSchema columnSchema, int ordinalPosition, IColumnIdentifier foreignKeySource)
		{
			// The new column is bound to this collection's TableSchema, not to the table of the
			// source column.
			return new ColumnSchema (columnSchema, TableSchema, ordinalPosition, foreignKeySource);
		}
	}
}
