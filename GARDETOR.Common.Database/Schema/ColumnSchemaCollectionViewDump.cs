namespace GARDETOR.Common.Database.Schema
{
	using GARDETOR.Common.Core.Data;

	/// <summary>
	/// Classe utilizada para serializar e desserializar um ColumnSchemaCollectionView
	/// </summary>
	internal sealed class ColumnSchemaCollectionViewDump : AColumnSchemaCollectionViewDump
	{
		#region Constructors

		/// <summary>
		/// Construtor usado no IMemento para criar uma instância pronta para serializar uma outra instância
		/// </summary>
		/// <param name="toDump">Instância da coleção de Esquemas de Coluna a ser serializado</param>
		/// <param name="metaInformationLookUpTable">Tabela de busca com informações adicionais</param>
		public ColumnSchemaCollectionViewDump (IColumnSchemaCollectionView toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
			: base (toDump, metaInformationLookUpTable)
		{
		}

		/// <summary>
		/// Construtor usado no IMemento para criar uma instância pronta para receber uma instância da classe que
		/// será serializada
		/// </summary>
		/// <param name="propertySetRepresentation">Conjunto de propriedades configuradas para desserializar informações</param>
		/// <param name="metaInformationLookUpTable">Tabela de busca com informações adicionais</param>
		public ColumnSchemaCollectionViewDump (IPropertySet propertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
			: base (propertySetRepresentation, metaInformationLookUpTable)
		{
		}
		#endregion
	}
}
