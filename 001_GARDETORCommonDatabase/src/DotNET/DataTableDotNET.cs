using System.Collections;
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Database.Schema;

namespace GARDETOR.Common.Database.DotNET
	{
	/// <summary>
	/// Table type with an editable schema. Bulk mode is only a flag that this class sets and
	/// clears; nothing here acts on it.
	/// </summary>
	internal class DataTableDotNET : ADataTableDotNET, ITableSchemaEdit
		{
		private bool _bulkModeActive;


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
			// Write-only here. Reading the key goes through the base class.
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
		#endregion
	}
	}
