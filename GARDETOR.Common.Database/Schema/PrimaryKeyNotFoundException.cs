namespace GARDETOR.Common.Database.Schema
{
	using System;
	using System.Collections;
	using System.Runtime.Serialization;

	/// <summary>
	/// Exceção lançada quando uma chave primária não é encontrada
	/// </summary>
	[DataContract]
	public class PrimaryKeyNotFoundException : Exception
	{
		/// <summary>
		/// Chave primária procurada
		/// </summary>
		[DataMember]
		IEnumerable _primaryKey;

		/// <summary>
		/// Retorna a chave primária procurada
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
		/// <param name="primaryKey">Chave primária procurada</param>
		public PrimaryKeyNotFoundException (IEnumerable primaryKey)
		{
			// The key is stored as given, so later changes to a mutable collection show through
			// PrimaryKey.
			this._primaryKey = primaryKey;
		}
	}
}
