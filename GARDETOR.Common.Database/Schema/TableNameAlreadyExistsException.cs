namespace GARDETOR.Common.Database.Schema
{
	using System;
	using System.Runtime.Serialization;

	/// <summary>
	/// Exceção lançada quando ocorre uma tentativa de criar uma tabela com um nome que já é usado
	/// por outra tabela.
	/// </summary>
	[DataContract]
	public class TableNameAlreadyExistsException : Exception
	{
		/// <summary>
		/// Nome da tabela
		/// </summary>
		[DataMember]
		string _tableName;

		/// <summary>
		/// Retorna o nome da tabela
		/// </summary>
		public string TableName
		{
			get
			{
				return _tableName;
			}
		}

		/// <summary>
		/// Cria uma instância desta classe
		/// </summary>
		/// <param name="tableName">Nome da tabela</param>
		public TableNameAlreadyExistsException (string tableName)
		{
			// No message is passed to the base class; the name is available only through
			// TableName.
			_tableName = tableName;
		}
	}
}
