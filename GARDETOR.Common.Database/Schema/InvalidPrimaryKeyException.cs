namespace GARDETOR.Common.Database.Schema
{
	using System;
	using System.Collections;
	using System.Runtime.Serialization;

	/// <summary>
	/// Exceção lançada quando uma configuração de chave primária é inválida
	/// </summary>
	[DataContract]
	public class InvalidPrimaryKeyException : Exception
	{
		/// <summary>
		/// Chave primária utilizada no sistema
		/// </summary>
		[DataMember]
		IEnumerable _primaryKey;

		/// <summary>
		/// Retorna a chave primária utilizada no sistema
		/// </summary>
		public IEnumerable PrimaryKey
		{
			get
			{
				return this._primaryKey;
			}
		}

		/// <summary>
		/// Construtor padrão que cria uma instância desta classe
		/// </summary>
		/// <param name="primaryKey">Chave primária utilizada no sistema</param>
		public InvalidPrimaryKeyException (IEnumerable primaryKey)
		{
			// The key is stored as given and not validated; it may be null or lazily enumerated.
			this._primaryKey = primaryKey;
		}
	}
}
