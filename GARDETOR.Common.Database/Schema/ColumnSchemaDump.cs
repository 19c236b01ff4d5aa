namespace GARDETOR.Common.Database.Schema
{
	using GARDETOR.Common.Core.Data;

	/// <summary>
	/// Classe usada para serializar e desserializar um ColumnSchema
	/// </summary>
	internal sealed class ColumnSchemaDump : AColumnSchemaDump
	{
		#region Constructors

		/// <summary>
		/// Construtor usado no IMemento para criar uma instância pronta para receber uma instância da classe que
		/// será serializada
		/// </summary>
		/// <param name="propertySetRepresentation">Conjunto de propriedades configuradas para desserializar informações</param>
		/// <param name="metaInformationLookUpTable">Tabela de busca com informações adicionais</param>
		public ColumnSchemaDump (IPropertySet propertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
			: base (propertySetRepresentation, metaInformationLookUpTable)
		{
		}

		/// <summary>
		/// Cria uma instância para serializar a referência a um objeto
		/// </summary>
		/// <param name="toDump">Objeto a ser serializado</param>
		/// <param name="metaInformationLookUpTable">Tabela de busca com informações adicionais</param>
		public ColumnSchemaDump (IColumnSchema toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
			: base (toDump, metaInformationLookUpTable)
		{
		}
		#endregion
	}
}
