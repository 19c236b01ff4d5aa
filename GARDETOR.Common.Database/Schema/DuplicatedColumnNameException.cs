namespace GARDETOR.Common.Database.Schema
{
	using System;
	using System.Runtime.Serialization;
	using GARDETOR.Common.Database.Resources;

	/// <summary>
	/// Exceção de coluna duplicada em uma tabela
	/// </summary>
	[DataContract]
	public class DuplicatedColumnNameException : Exception
	{
		/// <summary>
		/// Coluna duplicada
		/// </summary>
		[DataMember]
		IColumnSchema _column;

		/// <summary>
		/// Tabela onde a coluna duplicada foi encontrada
		/// </summary>
		[DataMember]
		IDataTable _table;

		/// <summary>
		/// Obtém ou configura a coluna duplicada
		/// </summary>
		public IColumnSchema Column
		{
			get
			{
				return _column;
			}
			set
			{
				// Only the column can be replaced after construction; the table is fixed.
				_column = value;
			}
		}

		/// <summary>
		/// Retorna a tabela onde a coluna duplicada foi encontrada
		/// </summary>
		public IDataTable Table
		{
			get
			{
				return _table;
			}
		}

		/// <summary>
		/// Construtor padrão que cria uma instância desta classe
		/// </summary>
		/// <param name="table">Tabela onde a coluna duplicada foi encontrada</param>
		/// <param name="column">Coluna duplicada</param>
		public DuplicatedColumnNameException (IDataTable table, IColumnSchema column)
			: base (string.Format (Exceptions.DuplicatedColumnNameException, column.ColumnIdentifier.ColumnName, table.TableName))
		{
			_column = column;
			_table = table;
		}
	}
}
