namespace GARDETOR.Common.Database.Schema
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.Serialization;
	using System.Text;
	using GARDETOR.Common.Database.Resources;

	/// <summary>
	/// Exceção lançada quando ocorre uma inválida de nomes de coluna em um schema de uma tabela.
	/// </summary>
	[DataContract]
	public class InvalidTableSchemaException : Exception
	{
		/// <summary>
		/// Lista de erros de validação de nomes de coluna
		/// </summary>
		[DataMember]
		IEnumerable<ColumnNameError> _columnNameErrors;

		/// <summary>
		/// Retorna a lista de erros de validação de nomes de coluna
		/// </summary>
		public IEnumerable<ColumnNameError> ColumnNameErrors
		{
			get
			{
				return _columnNameErrors;
			}
		}

		/// <summary>
		/// Construtor padrão que cria uma instância da classe
		/// </summary>
		/// <param name="columnNameErrors">Lista de erros de validação de nomes de coluna</param>
		public InvalidTableSchemaException (IEnumerable<ColumnNameError> columnNameErrors)
		{
			_columnNameErrors = columnNameErrors;
		}

		/// <summary>
		/// Retorna a mensagem de erro
		/// </summary>
		public override string Message
		{
			get
			{
				// The message is rebuilt on every read: the resource header, then a blank line,
				// then one line per column error.
				StringBuilder sb = new StringBuilder ();
				sb.AppendFormat ("{0}{1}", Exceptions.InvalidTableSchemaException, Environment.NewLine);
				// The enumeration throws if the constructor was given null, so reading Message
				// needs a non-null error list.
				foreach ( ColumnNameError columnError in ColumnNameErrors )
				{
					sb.AppendFormat ("{0}{1}", Environment.NewLine, columnError.Message);
				}
				return sb.ToString ();
			}
		}
	}
}
