namespace GARDETOR.Common.Database.Schema
{
	using System.Runtime.Serialization;
	using GARDETOR.Common.Core.Data;

	/// <summary>
	/// Classe utilizada para representar identificadores/autoridades de colunas no sistema
	/// </summary>
	[DataContract]
	public class ColumnIdentifier : IColumnIdentifier, IMementoOriginator
	{
		/// <summary>
		/// Nome da coluna desta classe
		/// </summary>
		[DataMember]
		string _columnName = "";

		/// <summary>
		/// Nome da coluna desta classe, padronizado para comparação
		/// </summary>
		[DataMember]
		string _columnNameComparable;

		/// <summary>
		/// Nome da tabela desta classe
		/// </summary>
		[DataMember]
		string _tableName = "";

		/// <summary>
		/// Nome da tabela desta classe, padronizado para comparação
		/// </summary>
		[DataMember]
		string _tableNameComparable;

		/// <summary>
		/// Nome do namespace desta classe
		/// </summary>
		[DataMember]
		string _namespaceName = "";

		/// <summary>
		/// Nome do namespace desta classe, padronizado para comparação
		/// </summary>
		[DataMember]
		string _namespaceNameComparable;

		/// <summary>
		/// Código Hash calculado previamente
		/// </summary>
		[DataMember]
		int _hashCode;

		/// <summary>
		/// Built lazily by ToString and cached; it is not a DataMember, so it is null after
		/// deserialization and is rebuilt on the first call.
		/// </summary>
		string _columnIdentifierString;

		/// <summary>
		/// Construtor padrão que cria uma instância desta classe
		/// </summary>
		/// <param name="columnName">Nome da coluna</param>
		/// <param name="tableName">Nome da tabela</param>
		/// <param name="namespaceName">Nome do Namespace</param>
		public ColumnIdentifier (string columnName, string tableName, string namespaceName)
		{
			// A null argument leaves the field initializer "" in place, so the comparable forms
			// below are never null and their Length checks in Equals cannot throw.
			if ( columnName != null )
			{
				this._columnName = columnName.Trim ();
			}
			// The lowered copy makes comparison case-insensitive, e.g. "Id" and "ID" both become
			// "id". ToLower uses the current culture, so the result can differ between cultures.
			this._columnNameComparable = this._columnName.ToLower ();

			if ( tableName != null )
			{
				this._tableName = tableName.Trim ();
			}
			this._tableNameComparable = this._tableName.ToLower ();

			if ( namespaceName != null )
			{
				this._namespaceName = namespaceName.Trim ();
			}
			this._namespaceNameComparable = this._namespaceName.ToLower ();

			// The hash uses only the column name because Equals can treat identifiers with
			// different table or namespace names as equal. Including those names would give equal
			// objects different hashes.
			this._hashCode = this._columnNameComparable.GetHashCode ();
		}

		#region IColumnIdentifier Members

		/// <summary>
		/// Nome da coluna identificada
		/// </summary>
		[IncludeInMemento]
		public string ColumnName
		{
			get
			{
				return this._columnName;
			}
		}

		/// <summary>
		/// Nome do Namespace onde esta coluna está
		/// </summary>
		[IncludeInMemento]
		public string NamespaceName
		{
			get
			{
				return this._namespaceName;
			}
		}

		/// <summary>
		/// Nome da tabela onde esta coluna está
		/// </summary>
		[IncludeInMemento]
		public string TableName
		{
			get
			{
				return this._tableName;
			}
		}

		#endregion

		#region General Members

		/// <summary>
		/// Hash deste objeto
		/// </summary>
		/// <returns>Código hash calculado a partir do nome da coluna</returns>
		public override int GetHashCode ()
		{
			return this._hashCode;
		}

		/// <summary>
		/// Compara este objeto com outro para ver se são iguais
		/// </summary>
		/// <param name="objToCompare">objeto a ser comparado</param>
		/// <returns>Valor verdadeiro se o objeto comparado é igual a instância desta classe</returns>
		public override bool Equals (object objToCompare)
		{
			// This is object's reference equality, which short-circuits when both sides are the
			// same instance.
			if ( base.Equals (objToCompare) ) { return true; }

			ColumnIdentifier columnIdentifierToCompare = objToCompare as ColumnIdentifier;
			if ( columnIdentifierToCompare == null ) { return false; }

			// Comparando apenas o nome da coluna
			if ( !this._columnNameComparable.Equals (columnIdentifierToCompare._columnNameComparable) ) { return false; }

			// Estes campos são opcionais, sendo comparados apenas se nenhum dos objetos
			// em questão tiver estes campos em branco
			if ( this._tableNameComparable.Length > 0 && columnIdentifierToCompare._tableNameComparable.Length > 0 && !this._tableNameComparable.Equals (columnIdentifierToCompare._tableNameComparable) )
			{
				return false;
			}
			if ( this._namespaceNameComparable.Length > 0 && columnIdentifierToCompare._namespaceNameComparable.Length > 0 && !this._namespaceNameComparable.Equals (columnIdentifierToCompare._namespaceNameComparable) )
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Texto que representa esta classe
		/// </summary>
		/// <returns>O texto que representa esta classe</returns>
		public override string ToString ()
		{
			// The cache assumes the name fields never change after construction; no member here
			// writes to them again.
			if ( this._columnIdentifierString == null )
			{
				// With no column name the result is "", whatever table or namespace is set.
				if ( this.ColumnName.Length == 0 )
				{
					this._columnIdentifierString = "";
				}
				else
				{
					// Separators are added only after non-empty parts, e.g. ("", "T", "C") gives
					// "T.C" and ("N", "", "C") gives "N.C".
					this._columnIdentifierString = string.Format ("{0}{1}{2}{3}{4}", 
						this.NamespaceName, this.NamespaceName.Length > 0 ? "." : "", 
						this.TableName, this.TableName.Length > 0 ? "." : "", 
						this.ColumnName);
				}
			}

			return this._columnIdentifierString;
		}

		#endregion

		#region IMementoOriginator

		/// <summary>
		/// Cria um memento representando esta classe
		/// </summary>
		/// <param name="metaInformationLookUpTable">Tabela de busca no processamento de mementos</param>
		/// <returns>Memento representando esta classe</returns>
		public IMemento CreateMemento (IMementoMetaInformationLookUpTable metaInformationLookUpTable)
		{
			return MementoFactorySchema.CreateColumnIdentifier (this, metaInformationLookUpTable);
		}

		/// <summary>
		/// Configura esta classe desserializando um momento passado como parâmetro
		/// </summary>
		/// <param name="memento">Memento</param>
		public void SetMemento (IMemento memento)
		{
			// Instances are restored through
			// MementoFactorySchema.CreateColumnIdentifierOriginator, which builds a new object, so
			// this path always throws.
			throw new System.NotSupportedException ();
		}

		#endregion
	}
}
