/*
 * Concrete in-memory table that extends ADataTableDotNET with schema editing, a bulk-mode flag and
 * a list of table validation rules. Both constructors only forward to the base. The flag is merely
 * stored and reported here, and the rules are kept in the order they were added.
 */
using System.Collections;
using System.Collections.Generic;
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Database.Data.Validation;
using GARDETOR.Common.Database.Schema;

namespace GARDETOR.Common.Database.DotNET
	{
	internal class DataTableDotNET : ADataTableDotNET, ITableSchemaEdit
		{
		private bool _bulkModeActive;
		private IList<IValidationRuleTable> _validationRules = new List<IValidationRuleTable>();


		#region Constructors
		public DataTableDotNET(IBasicFrame basicFrame, IEnumerable dataColumns, IColumnSchema[] primaryKey)
			: base(basicFrame, dataColumns, primaryKey)
			{}


		public DataTableDotNET(IBasicFrame basicFrame, System.Data.DataTable systemDataTable)
			: base(basicFrame, systemDataTable)
			{}
		#endregion


		#region Members
		[IncludeInMemento]
		public bool BulkModeActive
			{
			get { return _bulkModeActive;}
			}


		[IncludeInMemento]
		public IColumnSchema[] PrimaryKey
			{
			// This property is write-only, and each assignment is handed to SetPrimaryKey.
			set
				{
				SetPrimaryKey(value);
				}
			}


		[IncludeInMemento]
		public bool SchemaEditSupported
			{
			get { return true; }
			}


		[IncludeInMemento]
		public bool SchemaEditable
			{
			get { return true; }
			}


		public void BulkModeStart()
			{
			_bulkModeActive = true;
			}


		public void BulkModeStop()
			{
			_bulkModeActive = false;
			}



		/// <summary>
		/// Associates a table validation rule with this table.
		/// </summary>
		public void AddValidationRule(IValidationRuleTable validationRuleTable)
			{
			_validationRules.Add(validationRuleTable);
			}


		public IList ValidationRules
			{
			// Returns a copy, so callers that add to or remove from the list leave the table's
			// rules unchanged; AddValidationRule is the way to add one.
			get { return new List<IValidationRuleTable>(_validationRules); }
			}
		#endregion
	}
	}
