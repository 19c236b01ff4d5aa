namespace GARDETOR.Common.Database.Schema
{
	using GARDETOR.Common.Core.Data;

	/// <summary>
	/// Classe usada para serializar e desserializar um ColumnIdentifier
	/// </summary>
	internal sealed class ColumnIdentifierDump : AMemento, IColumnIdentifier
	{
		#region Constructors

		/// <summary>
		/// Construtor usado no IMemento para criar uma instância desta classe a partir das informações do memento
		/// </summary>
		/// <param name="propertySetRepresentation">Conjunto de propriedades configuradas para desserializar informações</param>
		/// <param name="metaInformationLookUpTable">Tabela de busca com informações adicionais</param>
		public ColumnIdentifierDump (IPropertySet propertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
			: base (propertySetRepresentation, metaInformationLookUpTable)
		{
		}

		/// <summary>
		/// Construtor usado no IMemento para criar uma instância pronta para receber uma instância da classe
		/// que será serializada
		/// </summary>
		/// <param name="toDump">Identificador de coluna a ser serializado</param>
		/// <param name="metaInformationLookUpTable">Tabela de busca com informações adicionais</param>
		public ColumnIdentifierDump (IColumnIdentifier toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
			: base (toDump, metaInformationLookUpTable)
		{
		}
		#endregion

		#region IColumnIdentifier Members

		/// <summary>
		/// Nome da coluna
		/// </summary>
		public string ColumnName
		{
			get;
			set;
		}

		/// <summary>
		/// Nome do Namespace
		/// </summary>
		public string NamespaceName
		{
			get;
			set;
		}

		/// <summary>
		/// Nome da tabela
		/// </summary>
		public string TableName
		{
			get;
			set;
		}

		#endregion

		/// <summary>
		/// Método toString
		/// </summary>
		/// <returns>Representação em texto desta classe</returns>
		public override string ToString ()
		{
			// Separators are always added, unlike ColumnIdentifier.ToString, so empty or null
			// parts give ".T.C" or "..C".
			return this.NamespaceName + "." + this.TableName + "." + this.ColumnName;
		}
	}
}
