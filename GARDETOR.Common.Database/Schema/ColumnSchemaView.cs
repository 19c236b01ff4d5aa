namespace GARDETOR.Common.Database.Schema
{
	/// <summary>
	/// Classe que representa uma visão sobre o esquema de uma coluna
	/// </summary>
	public class ColumnSchemaView : AColumnSchemaView
	{
		/// <summary>
		/// Cria uma instância
		/// </summary>
		/// <param name="baseColumnSchema">Esquema da coluna base</param>
		/// <param name="tableSchema">Esquema da tabela</param>
		public ColumnSchemaView (IColumnSchema baseColumnSchema, ITableSchema tableSchema) : base (baseColumnSchema, tableSchema)
		{
		}
	}
}
