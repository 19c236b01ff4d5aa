namespace GARDETOR.Common.Database.Schema
{
	using GARDETOR.Common.Database.MetaQuery;

	/// <summary>
	/// Definição de classes para criação do ColumnIdentifier
	/// </summary>
	public class ColumnIdentifierFactory : IColumnIdentifierFactory
	{
		/// <summary>
		/// A sentinel column name marks the empty identifier. A real column with this exact name
		/// would also be reported as empty.
		/// </summary>
		string _emptyString = "EmptyColumnIdentifier";

		#region IColumnIdentifierFactory Members

		/// <summary>
		/// Testa se um objeto ColumnIdentifier é Vazio
		/// </summary>
		/// <param name="columnIdentifier">Objeto ColumnIdentifier</param>
		/// <returns>Se Vazio ou não</returns>
		public bool IsEmpty (IColumnIdentifier columnIdentifier)
		{
			// The check is ordinal and case-sensitive, unlike ColumnIdentifier.Equals, and it
			// throws if the argument is null.
			return _emptyString.Equals (columnIdentifier.ColumnName);
		}

		/// <summary>
		/// Representação textual de um objeto ColumnIdentifier Vazio
		/// </summary>
		/// <returns>String do objeto ColumnIdentifier Vazio</returns>
		public IColumnIdentifier Empty
		{
			get
			{
				// A new instance is created on every access, so callers must compare with IsEmpty
				// or Equals, not by reference.
				return Create (_emptyString);
			}
		}

		/// <summary>
		/// Cria um objeto ColumnIdentifier a partir de um nome de coluna
		/// </summary>
		/// <param name="columnName">Nome da coluna</param>
		/// <returns>Objeto ColumnIdentifier</returns>
		public IColumnIdentifier Create (string columnName)
		{
			return new ColumnIdentifier (columnName, null, null);
		}

		/// <summary>
		/// Cria um objeto ColumnIdentifier a partir de um nome de coluna
		/// </summary>
		/// <param name="columnName">Nome da coluna</param>
		/// <param name="tableName">Nome da tabela</param>
		/// <returns>Objeto ColumnIdentifier</returns>
		public IColumnIdentifier Create (string columnName, string tableName)
		{
			return new ColumnIdentifier (columnName, tableName, null);
		}

		/// <summary>
		/// Cria um objeto ColumnIdentifier a partir de um nome de coluna no sql
		/// </summary>
		/// <param name="columnName">Nome da coluna</param>
		/// <param name="tableName">Nome da tabela</param>
		/// <param name="namespaceName">Nome do Namespace</param>
		/// <returns>Objeto ColumnIdentifier</returns>
		public IColumnIdentifier Create (string columnName, string tableName, string namespaceName)
		{
			return new ColumnIdentifier (columnName, tableName, namespaceName);
		}

		/// <summary>
		/// Cria um objeto ColumnIdentifier a partir de um objeto ColumnSchema
		/// </summary>
		/// <param name="columnName">Nome da coluna</param>
		/// <param name="tableSchema">Schema da tabela deste objeto ColumnSchema</param>
		/// <returns>Objeto ColumnIdentifier</returns>
		public IColumnIdentifier Create (string columnName, ITableSchema tableSchema)
		{
			// A null table schema gives an identifier with empty table and namespace names, which
			// Equals treats as matching any table.
			string tableName = null;
			string namespaceName = null;
			if ( tableSchema != null )
			{
				tableName = tableSchema.TableName;
				namespaceName = tableSchema.NamespaceName;
			}
			return new ColumnIdentifier (columnName, tableName, namespaceName);
		}

		/// <summary>
		/// Cria um objeto ColumnIdentifier a partir de um objeto IParticleColumn
		/// </summary>
		/// <param name="particleColumn">Objeto IParticleColumn a partir do qual o ColumnIdentifier será criado</param>
		/// <returns>Objeto ColumnIdentifier</returns>
		public IColumnIdentifier Create (IParticleColumn particleColumn)
		{
			// The particle column must not be null; its null names become "" in the constructor.
			return new ColumnIdentifier (particleColumn.ColumnName, particleColumn.TableName, particleColumn.NamespaceName);
		}

		#endregion
	}
}
