namespace GARDETOR.Common.Database.Schema
{
	using System;
	using System.Runtime.Serialization;

	/// <summary>
	/// Exceção lançada quando ocorre uma tentativa de editar a estrutura de uma tabela
	/// que não pode ter sua estrutura editada.
	/// </summary>
	[DataContract]
	public class SchemaLockException : Exception
	{
		/// <summary>
		/// Schema da tabela cuja estrutura não pode ser editada.
		/// </summary>
		[DataMember]
		ITableSchema _tableSchema;

		/// <summary>
		/// Retorna o schema da tabela cuja estrutura não pode ser editada.
		/// </summary>
		public ITableSchema TableSchema
		{
			// This may be null when the constructor was given null.
			get
			{
				return _tableSchema;
			}
		}

		/// <summary>
		/// Construtor padrão que cria uma instância desta classe
		/// </summary>
		/// <param name="tableSchema">Schema da tabela cuja estrutura não pode ser editada.</param>
		public SchemaLockException (ITableSchema tableSchema)
		{
			// No message is passed to the base class, so Message is the default exception text.
			_tableSchema = tableSchema;
		}
	}
}
