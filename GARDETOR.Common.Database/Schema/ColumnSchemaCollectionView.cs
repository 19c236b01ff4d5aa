namespace GARDETOR.Common.Database.Schema
{
	using System.Collections.Generic;

	/// <summary>
	/// Classe responsável pelo agrupamento de classes que representam mais de
	/// um esquema de colunas
	/// </summary>
	public class ColumnSchemaCollectionView : AColumnSchemaCollectionView
	{
		/// <summary>
		/// Cria uma instância
		/// </summary>
		/// <param name="baseColumnSchemaCollections">Coleções de esquemas de colunas</param>
		/// <param name="columns">Lista de colunas</param>
		/// <param name="tableSchema">Esquema da tabela</param>
		public ColumnSchemaCollectionView (List<IColumnSchemaCollection> baseColumnSchemaCollections, List<IColumnIdentifier> columns, ITableSchema tableSchema) : base (baseColumnSchemaCollections, columns, tableSchema)
		{
		}
	}
}
