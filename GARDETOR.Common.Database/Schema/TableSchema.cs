namespace GARDETOR.Common.Database.Schema
{
	using System.Collections;
	using System.Collections.Generic;
	using System.Runtime.Serialization;
	using GARDETOR.Common.Core;
	using GARDETOR.Common.Core.Data;
	using GARDETOR.Common.Database.Data.Validation;

	/// <summary>
	/// Classe que representa um schema para uma tabela
	/// </summary>
	[DataContract]
	public class TableSchema : ATableSchema, ITableSchemaEdit, IMementoOriginator
	{
		/// <summary>
		/// Modo de operação em lote ativo
		/// </summary>
		[DataMember]
		bool _bulkModeActive;

		/// <summary>
		/// Regras de validação de tabela associadas a esta classe
		/// </summary>
		IList<IValidationRuleTable> _validationRules = new List<IValidationRuleTable> ();

		#region Constructors

		/// <summary>
		/// Cria uma nova tabela a partir de um namespace, nome da tabela, e definição de colunas e de chaves primárias
		/// </summary>
		/// <param name="namespaceName">Nome do Namespace</param>
		/// <param name="tableName">Nome da tabela</param>
		/// <param name="columnSchemas">IEnumerable</param>
		/// <param name="primaryKey">Chave primária da tabela</param>
		/// <param name="basicFrame">Quadro básico</param>
		public TableSchema (string namespaceName, string tableName, IEnumerable columnSchemas, IColumnSchema[] primaryKey, IBasicFrame basicFrame)
			: base (namespaceName, tableName, columnSchemas, primaryKey, basicFrame)
		{
		}

		#endregion

		#region ITableSchemaEdit Members

		/// <summary>
		/// Estado do modo de operação em lote
		/// </summary>
		public bool BulkModeActive
		{
			get
			{
				return _bulkModeActive;
			}
		}

		/// <summary>
		/// Modifica a chave primária desta tabela
		/// </summary>
		public IColumnSchema[] PrimaryKey
		{
			set
			{
				// Replacing the key is not checked against the columns, and it is allowed even
				// while bulk mode is active.
				this.primaryKey = value;
			}
		}

		/// <summary>
		/// Se a tabela permite a edição do schema
		/// </summary>
		public bool SchemaEditSupported
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Signals that this table's schema can be edited
		/// </summary>
		public bool SchemaEditable
		{
			get
			{
				return true;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Inicializa o modo de operação em lote
		/// </summary>
		public void BulkModeStart ()
		{
			// This only sets the flag; nothing here checks it, and calls are not counted, so a
			// single Stop ends any number of Starts.
			_bulkModeActive = true;
		}

		/// <summary>
		/// Termina o modo de operação em lote
		/// </summary>
		public void BulkModeStop ()
		{
			_bulkModeActive = false;
		}

		#endregion

		/// <summary>
		/// Configura uma regra de validação a ser associada a esta tabela
		/// </summary>
		/// <param name="validationRuleTable">Regra de validação a ser associada a esta tabela</param>
		public void AddValidationRule (IValidationRuleTable validationRuleTable)
		{
			if ( _validationRules == null ) { _validationRules = new List<IValidationRuleTable> (); }
			_validationRules.Add (validationRuleTable);
		}

		/// <summary>
		/// Obtém as regras de validação associadas a esta tabela
		/// </summary>
		/// <returns>List of rules</returns>
		public IList ValidationRules
		{
			get
			{
				// The rules list is not a DataMember, so after deserialization it can be null. It
				// is recreated lazily here and in AddValidationRule.
				if ( _validationRules == null ) { _validationRules = new List<IValidationRuleTable> (); }

				// A copy is returned, so changes made by callers do not reach the stored rules.
				return new List<IValidationRuleTable> (_validationRules);
			}
		}
	}
}
