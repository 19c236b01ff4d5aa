namespace GARDETOR.Common.Database.Schema
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.Serialization;
	using GARDETOR.Common.Core.Data;
	using GARDETOR.Common.Core.Data.Validation;

	/// <summary>
	/// Classe que representa o esquema de uma coluna
	/// </summary>
	[DataContract]
	internal class ColumnSchema : AColumnSchema, IMementoOriginator
	{
		/// <summary>
		/// Cria um esquema de coluna a partir de suas propriedades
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
		public ColumnSchema (string columnName, string aliasName, Type dataType, string description, bool isNullable, object nullValue, int numericPrecision, int scalePrecision, bool isReadOnly, int charMaxLength, bool isSystemColumn, IList<IValidationRule> columnValidationRules)
			: base (columnName, aliasName, dataType, description, isNullable, nullValue, numericPrecision, scalePrecision, isReadOnly, charMaxLength, isSystemColumn, columnValidationRules)
		{
		}

		/// <summary>
		/// Cria um esquema de coluna a partir de outro esquema de coluna
		/// </summary>
		/// <param name="columnSchema">Esquema da coluna</param>
		/// <param name="tableSchema">Esquema da tabela</param>
		/// <param name="ordinalPosition">Posição da coluna na tabela</param>
		/// <param name="foreignKeySource">Fonte da chave estrangeira</param>
		public ColumnSchema (IColumnSchema columnSchema, ITableSchema tableSchema, int ordinalPosition, IColumnIdentifier foreignKeySource)
			: base (columnSchema, tableSchema, ordinalPosition, foreignKeySource)
		{
		}
	}
}
