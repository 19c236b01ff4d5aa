namespace GARDETOR.Common.Database.Schema
{
	using System;
	using System.Collections.Generic;
	using GARDETOR.Common.Core.Data.Validation;

	/// <summary>
	/// Fábrica de ColumnSchemas
	/// </summary>
	public class ColumnSchemaFactory : IColumnSchemaFactory
	{ 

		#region Constructors

		/// <summary>
		/// Construtor
		/// </summary>
		public ColumnSchemaFactory ()
		{
		}
		#endregion

		#region Methods

		/// <summary>
		/// Cria um Esquema de Coluna
		/// </summary>
		/// <param name="columnName">Nome da coluna</param>
		/// <param name="aliasName">Apelido da Coluna</param>
		/// <param name="dataType">Tipo de dado da Coluna</param>
		/// <param name="description">Descrição da Coluna</param>
		/// <param name="isNullable">Se a coluna pode conter valores nulos</param>
		/// <param name="nullValue">Valor nulo</param>
		/// <param name="numericPrecision">Precisão numérica</param>
		/// <param name="scalePrecision">Precisão de escala</param>
		/// <param name="isReadOnly">Se a coluna é apenas de leitura</param>
		/// <param name="charMaxLength">Comprimento máximo de caractéres</param>
		/// <param name="isSystemColumn">Se é uma coluna de sistema</param>
		/// <param name="columnValidationRules">Regras de validação desta coluna</param>
		/// <returns>Esquema da coluna</returns>
		public IColumnSchema Create (string columnName, string aliasName, Type dataType, string description, bool isNullable, object nullValue, int numericPrecision, int scalePrecision, bool isReadOnly, int charMaxLength, bool isSystemColumn, IList<IValidationRule> columnValidationRules)
		{
			return new ColumnSchema (columnName, aliasName, dataType, description, isNullable, nullValue, numericPrecision, scalePrecision, isReadOnly, charMaxLength, isSystemColumn, columnValidationRules);
		}

		/// <summary>
		/// Cria um esquema de coluna
		/// </summary>
		/// <param name="columnName">Nome da coluna</param>
		/// <param name="dataType">Tipo de dado da coluna</param>
		/// <returns>Esquema da coluna</returns>
		public IColumnSchema Create (string columnName, Type dataType)
		{
			// -1 marks precision, scale, and length as unspecified. The column is nullable,
			// writable, and not a system column, and its alias is the same as its name.
			return Create (columnName, columnName, dataType, "", true, null, -1, -1, false, -1, false, null);
		}

		/// <summary>
		/// Cria um esquema de coluna serializável a partir de outro esquema de coluna
		/// </summary>
		/// <param name="columnSchema">Esquema de outra coluna</param>
		/// <returns>Esquema da coluna</returns>
		public IColumnSchema CreateSerializable (IColumnSchema columnSchema)
		{
			ITableSchema tableSchema = null;
			if ( columnSchema.TableSchema != null )
			{
				IColumnSchemaCollection columns = null;
				// Some table schemas do not implement Columns; a null is passed on instead, and
				// other exceptions still propagate.
				try
				{
					columns = columnSchema.TableSchema.Columns;
				}
				catch ( System.NotImplementedException )
				{
				}
				catch ( System.NotSupportedException )
				{
				}

				IColumnSchema[] primaryKey = null;
				try
				{
					// The same tolerance applies to PrimaryKey; a missing key becomes null.
					primaryKey = columnSchema.TableSchema.PrimaryKey;
				}
				catch ( System.NotImplementedException )
				{
				}
				catch ( System.NotSupportedException )
				{
				}

				// A concrete TableSchema copy is made so the result does not depend on the source
				// table implementation.
				tableSchema = new TableSchema (
					columnSchema.TableSchema.NamespaceName,
					columnSchema.TableSchema.TableName,
					columns,
					primaryKey,
					columnSchema.TableSchema.BasicFrame
				);
			}

			return new ColumnSchema (columnSchema, tableSchema, columnSchema.OrdinalPosition, columnSchema.ForeignKeySource);
		}
		#endregion
	}
}
