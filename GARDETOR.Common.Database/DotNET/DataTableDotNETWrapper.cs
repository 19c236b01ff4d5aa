/*
 * Wraps a System.Data.DataTable as an IDataTable. Columns and rows are exposed through
 * DataColumnCollectionDotNETWrapper, DataRowCollectionDotNETWrapper and DataRowDotNETWrapper, each
 * holding a reference back to this table for schema lookups. The basic frame, column collection,
 * foreign key list and primary key schemas are computed lazily and cached in fields, and
 * SetPrimaryKey clears the primary key cache. The table name is parsed once at construction and
 * supplies TableName, NamespaceName and Name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Database.MetaQuery;
using GARDETOR.Common.Database.Schema;

namespace GARDETOR.Common.Database.DotNET
	{
	internal class DataTableDotNETWrapper : IDataTable
		{
		#region Instance Data
		/// <summary>
		/// Key under which the DataTable's ExtendedProperties may hold a
		/// Dictionary&lt;IColumnIdentifier, IColumnIdentifier&gt;. Its keys are the columns
		/// reported by ForeignKeyColumns.
		/// </summary>
		internal const string ExtendedPropertyNameForeignKeySourceDictionary = "ForeignKeySourceDictionary";

		private IBasicFrame _basicFrame;
		internal System.Data.DataTable _wrappedDataTable;
		private IParticleTableName _particleTableName;
		private DataColumnCollectionDotNETWrapper _columns;
		/// <summary>
		/// Null means no explicit alias, and RowAliasColumns then falls back to the primary key.
		/// </summary>
		private IColumnSchema[] _rowAliasColumns;
		private List<IColumnSchema> _foreignKeyColumns;
		private bool _bulkModeActive;
		/// <summary>
		/// Cache for the public PrimaryKey getter. SetPrimaryKey resets it to null so the next read
		/// rebuilds it.
		/// </summary>
		private IColumnSchema[] _primaryKey;
		#endregion


		#region Basic Frame
		public IBasicFrame BasicFrame
			{
			get
				{
				if (_basicFrame == null)
					_basicFrame = Global.Core.BasicFrameFactory.Create();

				return _basicFrame;
				}
			set
				{
				// This does not replace the frame object. The value is passed to UpdateClass on
				// the current frame, which the getter creates first if none exists.
				BasicFrame.UpdateClass(value);
				}
			}
		#endregion


		#region Constructors
		public DataTableDotNETWrapper(IBasicFrame basicFrame, System.Data.DataTable dataTableToWrap)
			{
			BasicFrame = basicFrame;

			_wrappedDataTable = dataTableToWrap;

			_particleTableName = Global.Database.MetaQuery.ParticleFactory.CreateTable(_wrappedDataTable.TableName);
			}
		#endregion


		#region Members
		#region Synchronisation Support
		public event DataRowAdded DataRowAdded;
		public event DataRowChanged DataRowChanged;
		public event DataRowDeleted DataRowDeleted;
		public event DataRowAdding DataRowAdding;
		public event DataRowChanging DataRowChanging;
		public event DataRowDeleting DataRowDeleting;
		#endregion


		#region Basics
		public IDataRow CreateRow(IDataRow dataRowToCopy, IEnumerable dataSourceColumns)
			{
			if (dataSourceColumns == null)
				dataSourceColumns = dataRowToCopy.ColumnSchemas;

			var dataRow = _wrappedDataTable.NewRow();

			var dataRowWrapper = new DataRowDotNETWrapper(dataRow, this);

			// Copies every column of the source row that this table also has, skipping primary key
			// columns so the new row keeps its own key values. Writes go through the wrapper
			// indexer, so null and DBNull become each column's NullValue.
			foreach (IColumnSchema columnSchema in dataRowToCopy.ColumnSchemas)
				{
				if (Columns.Contains(columnSchema.ColumnIdentifier) && IsPartOfPrimaryKey(columnSchema.ColumnIdentifier) == false)
					{
					dataRowWrapper[columnSchema.ColumnIdentifier] = dataRowToCopy[columnSchema.ColumnIdentifier];
					}
				}

			_wrappedDataTable.Rows.Add(dataRow);
			dataRowWrapper.AcceptChanges();

			return dataRowWrapper;
			}


		public IDataRow CreateRow(IDataRowTemplate template)
			{
			var dataRow = _wrappedDataTable.NewRow();

			var dataRowWrapper = new DataRowDotNETWrapper(dataRow, this);

			foreach (IColumnSchema columnSchema in Columns)
				{
				if (IsPartOfPrimaryKey(columnSchema.ColumnIdentifier) == false)
					{
					object value = null;

					template.GetValue(columnSchema.ColumnIdentifier, out value);

					// Non-nullable columns cannot take null or DBNull, so a non-null default for
					// the column's data type is substituted first.
					if (columnSchema.IsNullable == false && (Global.Core.Reflection.ReflectionManager.IsDBNull(value) || value == null))
						{
						value = Global.Core.Reflection.ReflectionManager.GetDefaultValueUnlikeNull(columnSchema.DataType);
						}

					dataRowWrapper[columnSchema.ColumnIdentifier] = value;
					}
				}

			_wrappedDataTable.Rows.Add(dataRow);

			return dataRowWrapper;
			}


		public IDataRowTemplate DefaultTemplate
			{
			get { throw new NotImplementedException(); }
			}


		public IList Templates
			{
			get { throw new NotImplementedException(); }
			}


		[IncludeInMemento]
		public bool ReadOnly
			{
			// Always false, so CanAddRows, CanDeleteRows and CanUpdateRows are always true.
			get { return false; }
			}


		/// <summary>
		/// A table that is not read-only allows adding, deleting and updating rows.
		/// </summary>
		[IncludeInMemento]
		public bool CanAddRows
			{
			get { return !ReadOnly; }
			}


		[IncludeInMemento]
		public bool CanDeleteRows
			{
			get { return !ReadOnly; }
			}


		[IncludeInMemento]
		public bool CanUpdateRows
			{
			get { return !ReadOnly; }
			}


		[ExcludeFromMemento(ExcludeFromMemento.ExcludeReason.CalculatedInformation)]
		public IDataRowCollection Rows
			{
			// Each read creates a new wrapper over the live DataTable rows rather than a snapshot,
			// so rows added later appear in an earlier wrapper's Count.
			get { return new DataRowCollectionDotNETWrapper(_wrappedDataTable.Rows, this); }
			}


		[ExcludeFromMemento(ExcludeFromMemento.ExcludeReason.RedundantInformation)]
		public IDataRowCollection RowsReadOnly
			{
			get { return Rows; }
			}
		#endregion


		#region Search Support
		public ISelectionSet Find(ICondition condition)
			{
			throw new NotImplementedException();
			}


		public IDataRow Find(object[] primaryKeyValues)
			{
			throw new NotImplementedException();
			}


		[IncludeInMemento]
		public IColumnSchemaCollection Columns
			{
			get
				{
				if (_columns == null)
					_columns = new DataColumnCollectionDotNETWrapper(_wrappedDataTable.Columns, this);

				return _columns;
				}
			}


		public bool Contains(IColumnIdentifier column)
			{
			return _wrappedDataTable.Columns.Contains(column.ColumnName);
			}


		[IncludeInMemento]
		public IColumnSchema[] RowAliasColumns
			{
			get
				{
				// Falls back to the explicit ITableSchema.PrimaryKey, whose entries come from
				// Columns, rather than to the public PrimaryKey. Assigning null restores this
				// fallback.
				if (_rowAliasColumns == null)
					return ((ITableSchema)this).PrimaryKey;

				return _rowAliasColumns;
				}
			set
				{
				_rowAliasColumns = value;
				}
			}
		#endregion


		#region IDataTable specific
		[IncludeInMemento]
		public string NamespaceName
			{
			get { return _particleTableName.NamespaceName; }
			}


		[IncludeInMemento]
		IColumnSchema[] ITableSchema.PrimaryKey
			{
			get
				{
				if (_wrappedDataTable == null)
					return null;

				// The array is rebuilt on every read by turning each key column's name into an
				// identifier and looking it up in Columns. For example, key columns Id and Code
				// give a two-element array in that order. A table without a key gives an empty
				// array, and null comes only when no DataTable is wrapped.
				var primaryKey = new IColumnSchema[_wrappedDataTable.PrimaryKey.Length];

				for (var i = 0; i < _wrappedDataTable.PrimaryKey.Length; ++i)
					{
					var pkColumn = _wrappedDataTable.PrimaryKey[i];

					var columnIdentifier = Global.Database.Schema.ColumnIdentifierFactory.Create(pkColumn.ColumnName);

					primaryKey[i] = Columns[columnIdentifier];
					}

				return primaryKey;
				}
			}


		[IncludeInMemento]
		public IList<IColumnSchema> ForeignKeyColumns
			{
			get
				{
				// The list is filled on first read and cached, so later changes to the extended
				// property are not seen, and it stays empty without that property. The stored
				// value must be that dictionary type; otherwise as yields null and the loop
				// throws.
				if (_foreignKeyColumns == null)
					{
					_foreignKeyColumns = new List<IColumnSchema>();

					if (_wrappedDataTable.ExtendedProperties.ContainsKey(ExtendedPropertyNameForeignKeySourceDictionary))
						{
						var fkSourceDictionary = _wrappedDataTable.ExtendedProperties[ExtendedPropertyNameForeignKeySourceDictionary] as Dictionary<IColumnIdentifier, IColumnIdentifier>;

						foreach (var columnId in fkSourceDictionary.Keys)
							_foreignKeyColumns.Add(Columns[columnId]);
						}
					}

				return _foreignKeyColumns;
				}
			}


		[IncludeInMemento]
		public string TableName
			{
			get { return _particleTableName.TableName; }
			}


		public IColumnSchema this[IColumnIdentifier column]
			{
			get { return Columns[column]; }
			}


		public IColumnSchema this[int ordinalPosition]
			{
			get { return Columns[ordinalPosition]; }
			}


		public bool BulkModeActive
			{
			get { return _bulkModeActive; }
			}


		public IColumnSchema[] PrimaryKey
			{
			get
				{
				// Cached after the first read. Unlike ITableSchema.PrimaryKey, this creates new
				// ColumnSchemaDotNET objects from the DataColumns instead of taking entries from
				// Columns.
				if (_primaryKey != null)
					return _primaryKey;
				if (_wrappedDataTable.PrimaryKey == null)
					return null;

				var primaryKey = new List<IColumnSchema>();

				foreach (var pkColumn in _wrappedDataTable.PrimaryKey)
					primaryKey.Add(new ColumnSchemaDotNET(pkColumn));

				_primaryKey = primaryKey.ToArray();

				return _primaryKey;
				}
			set
				{
				SetPrimaryKey(value);
				}
			}


		internal void SetPrimaryKey(IEnumerable primaryKey)
			{
			// The cache is cleared first, so even when a later step throws, the next PrimaryKey
			// read rebuilds from the DataTable.
			_primaryKey = null;

			if (primaryKey == null)
				{
				_wrappedDataTable.PrimaryKey = null;
				return;
				}

			var primaryKeyColumns = new List<DataColumn>();

			// Each item may be an IColumnSchema, or a DataColumn that gets wrapped in a
			// ColumnSchemaDotNET; anything else throws NotSupportedException. A name the DataTable
			// lacks throws PrimaryKeyNotFoundException before the key is changed.
			foreach (var pkObject in primaryKey)
				{
				var pkColumnSchema = pkObject as IColumnSchema;

				if (pkColumnSchema == null)
					{
					var pkColumn = pkObject as DataColumn;

					if (!(pkObject is DataColumn))
						throw new NotSupportedException("Enumeration must contain either type IColumnSchema or DataColumn");

					pkColumnSchema = new ColumnSchemaDotNET(pkColumn);
					}

				if (_wrappedDataTable.Columns.Contains(pkColumnSchema.ColumnIdentifier.ColumnName) == false)
					throw new PrimaryKeyNotFoundException(primaryKey);

				primaryKeyColumns.Add(_wrappedDataTable.Columns[pkColumnSchema.ColumnIdentifier.ColumnName]);
				}

			try
				{
				// An empty enumeration assigns nothing, so the DataTable keeps its previous key.
				// Any error from the assignment, such as duplicate or null values in the key
				// columns, is rethrown as InvalidPrimaryKeyException.
				if (primaryKeyColumns.Count > 0)
					_wrappedDataTable.PrimaryKey = primaryKeyColumns.ToArray();
				}
			catch
				{
				throw new InvalidPrimaryKeyException(primaryKey);
				}
			}


		public bool IsPartOfPrimaryKey(IColumnIdentifier columnIdentifier)
			{
			// Uses the public cached PrimaryKey and compares identifiers with Equals. Both
			// CreateRow overloads depend on this to leave key columns untouched.
			if (PrimaryKey == null)
				return false;

			foreach (var primaryKeyColumn in PrimaryKey)
				if (primaryKeyColumn.ColumnIdentifier.Equals(columnIdentifier))
					return true;

			return false;
			}


		public bool SchemaEditSupported
			{
			get { return true; }
			}


		public bool SchemaEditable
			{
			get { return true; }
			}


		public bool EqualsDataSource(IDataset dataset)
			{
			throw new NotImplementedException();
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
		#endregion


		#region Members of IDataset
		public string Name
			{
			get { return TableName; }
			}


		public DatasetFormat DatasetFormat
			{
			get { return DatasetFormat.DataTable; }
			}


		public IWorkspace Workspace
			{
			get { throw new NotImplementedException(); }
			}
		#endregion


		#region Members of ISqlAccess
		public IColumnSchema ColumnSchemaCreator
			{
			get;
			}


		public IColumnSchema ColumnSchemaCreationTime
			{
			get;
			}


		public IColumnSchema ColumnSchemaEditor
			{
			get;
			}


		public IColumnSchema ColumnSchemaEditTime
			{
			get;
			}
		#endregion


		#region Members of IDisposable
		public void Dispose()
			{}
		#endregion


		#region Members of IMementoOriginator
		public IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable)
			{
			// Mementos can only be created through MementoFactoryDatabase; SetMemento throws
			// NotSupportedException.
			return MementoFactoryDatabase.CreateDataTable(this, metaInformationLookUpTable);
			}


		public void SetMemento(IMemento memento)
			{
			throw new NotSupportedException();
			}
		#endregion
		}
	}
