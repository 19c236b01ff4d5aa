namespace GARDETOR.Common.Database.Schema
{
	using System;
	using System.Runtime.Serialization;
	using GARDETOR.Common.Database.Resources;

	/// <summary>
	/// Informações de erros de nomeação de uma coluna em um schema de tabela
	/// </summary>
	[DataContract]
	public class ColumnNameError : Exception
	{
		/// <summary>
		/// Nome da coluna que causou o erro
		/// </summary>
		[DataMember]
		string _columnName;

		/// <summary>
		/// Tipo do erro da coluna
		/// </summary>
		[DataMember]
		ColumnSchemaErrorType _columnSchemaErrorType = ColumnSchemaErrorType.Unknown;

		/// <summary>
		/// Nome válido da coluna
		/// </summary>
		[DataMember]
		string _validatedColumnName;

		/// <summary>
		/// Retorna o nome da coluna que causou o erro
		/// </summary>
		public string ColumnName
		{
			get
			{
				return _columnName;
			}
		}

		/// <summary>
		/// Retorna o nome válido da coluna
		/// </summary>
		public string ValidatedColumnName
		{
			get
			{
				return _validatedColumnName;
			}
		}

		/// <summary>
		/// Retorna o tipo do erro da coluna
		/// </summary>
		public ColumnSchemaErrorType ColumnSchemaErrorType
		{
			get
			{
				return _columnSchemaErrorType;
			}
		}

		/// <summary>
		/// Cria uma instância desta classe
		/// </summary>
		/// <param name="columnName">Nome da coluna que causou o erro</param>
		/// <param name="columnSchemaErrorType">Tipo do erro da coluna</param>
		/// <param name="validatedColumnName">Nome válido da coluna</param>
		public ColumnNameError (string columnName, ColumnSchemaErrorType columnSchemaErrorType, string validatedColumnName)
		{
			// No message is passed to the base Exception; this class overrides Message to build
			// the text.
			_columnName = columnName;
			_columnSchemaErrorType = columnSchemaErrorType;
			_validatedColumnName = validatedColumnName;
		}

		/// <summary>
		/// Mensagem de descrição do erro
		/// </summary>
		public override string Message
		{
			get
			{
				// The resource strings are format patterns with the column name and the validated
				// name in slot {0}.
				string columnError = string.Format (Exceptions.ColumnNameErrorPrefix, ColumnName);
				string columnErrorSuffix = string.Format (Exceptions.ColumnNameErrorSuffix, ValidatedColumnName);
				string columnErrorMessage = "";

				// Obtendo a mensagem apropriada para o erro
				switch ( this.ColumnSchemaErrorType )
				{
					case ColumnSchemaErrorType.DuplicatedFieldName:
						{
							columnErrorMessage = Exceptions.ColumnNameErrorDuplicated;
						}
						break;
					case ColumnSchemaErrorType.InvalidCharacter:
						{
							columnErrorMessage = Exceptions.ColumnNameErrorInvalidCharacter;
						}
						break;
					case ColumnSchemaErrorType.InvalidFieldNameLength:
						{
							columnErrorMessage = Exceptions.ColumnNameErrorInvalidNameLength;
						}
						break;
					case ColumnSchemaErrorType.ReservedSQLWord:
						{
							columnErrorMessage = Exceptions.ColumnNameErrorReservedSQLWord;
						}
						break;
					case ColumnSchemaErrorType.Unknown:
					default:
						{
							columnErrorMessage = Exceptions.ColumnNameErrorUnknown;
						}
						break;
				}

				// This gives prefix, reason, and suffix, separated by single spaces.
				return string.Format ("{0} {1} {2}", columnError, columnErrorMessage, columnErrorSuffix);
			}
		}
	}
}
