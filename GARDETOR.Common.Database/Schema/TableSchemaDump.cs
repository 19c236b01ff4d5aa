namespace GARDETOR.Common.Database.Schema
{
	using GARDETOR.Common.Core.Data;

	/// <summary>
	/// Classe usada para serializar e desserializar um Esquema de Tabela
	/// </summary>
	internal sealed class TableSchemaDump : ATableSchemaDump
    {
        #region Constructors

        /// <summary>
        /// Construtor usado no IMemento para criar uma instância pronta para receber uma instância da classe que
        /// será serializada
        /// </summary>
        /// <param name="propertySetRepresentation">Conjunto de propriedades configuradas para desserializar informações</param>
        /// <param name="metaInformationLookUpTable">Tabela de busca com informações adicionais</param>
        public TableSchemaDump(IPropertySet propertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
            : base(propertySetRepresentation, metaInformationLookUpTable)
        {
        }

        /// <summary>
        /// Construtor usado no IMemento para criar uma instância pronta para serializar uma outra instância desta classe
        /// </summary>
        /// <param name="toDump">Esquema de tabela a ser serializado</param>
        /// <param name="metaInformationLookUpTable">Tabela de busca com informações adicionais</param>
        public TableSchemaDump(ITableSchema toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
            : base(toDump, metaInformationLookUpTable)
        {
        }
        #endregion
    }
}
