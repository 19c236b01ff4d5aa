namespace GARDETOR.Common.Database.Schema
{
	using GARDETOR.Common.Core.Data;

	/// <summary>
	/// Classe usada para serializar e desserializar um schema de banco de dados
	/// </summary>
	internal sealed class DatabaseSchemaDump : ADatabaseSchemaDump
	{
		#region Constructors

		/// <summary>
		/// Construtor usado no IMemento para criar uma instância pronta para serializar um schema de banco de dados
		/// </summary>
		/// <param name="toDump">Referência a uma instância de schema de banco de dados a ser serializada</param>
		/// <param name="metaInformationLookUpTable">Tabela de busca com informações adicionais</param>
		public DatabaseSchemaDump (IDatabaseSchema toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
			: base (toDump, metaInformationLookUpTable)
		{
		}

		/// <summary>
		/// Construtor usado no IMemento para criar uma instância pronta para receber uma instância da classe
		/// que será serializada
		/// </summary>
		/// <param name="propertySetRepresentation">Conjunto de propriedades configuradas para desserializar informações</param>
		/// <param name="metaInformationLookUpTable">Tabela de busca com informações adicionais</param>
		public DatabaseSchemaDump (IPropertySet propertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
			: base ( propertySetRepresentation, metaInformationLookUpTable)
		{
		}
		#endregion
	}
}
