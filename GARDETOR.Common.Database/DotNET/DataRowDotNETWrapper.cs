/*
 * Adapts a System.Data.DataRow to IDataRow, taking its column schemas from the owning IDataTable.
 * Reads and writes go through the column-identifier indexer, which translates between null and
 * each column schema's NullValue. Display texts are assembled from row-alias or primary key values
 * read the same way.
 */
using System;
using System.Data;
using GARDETOR.Common.Core.Conversion;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Database.Schema;

namespace GARDETOR.Common.Database.DotNET
	{
	internal class DataRowDotNETWrapper : IDataRow
		{
		#region Instance Data
		internal System.Data.DataRow _wrappedDataRow;
		private IDataTable _dataTable;
		#endregion


		#region Constructors
		public DataRowDotNETWrapper(System.Data.DataRow dataRowToWrap, IDataTable dataTable)
			{
			_wrappedDataRow = dataRowToWrap;
			_dataTable = dataTable;
			}
		#endregion


		#region Members
		public void AcceptChanges()
			{
			}


		[IncludeInMemento]
		public IColumnSchemaCollection ColumnSchemas
			{
			get { return _dataTable.Columns; }
			}


		public void Delete()
			{
			_wrappedDataRow.Delete();
			}


		[ExcludeFromMemento(ExcludeFromMemento.ExcludeReason.AvoidCycles)]
		public IDataTable Table
			{
			get { return _dataTable; }
			}


		public string DisplayName
			{
			get
				{
				var text = "";

				// The row alias is preferred. When it is blank, the primary key values are joined
				// with spaces; for example, a key of 7 and "B" gives "7 B" once the trailing space
				// is trimmed.
				if (!string.IsNullOrWhiteSpace(RowAlias))
					{
					text = RowAlias;
					}
				else
					{
					foreach (var primaryKeyColumn in ColumnSchemas.TableSchema.PrimaryKey)
						text += TypeConversionHelper.ObjectToString(this[primaryKeyColumn.ColumnIdentifier], Global.Core.TaskManagement.ThreadFactory.CurrentThread.CultureUI) + " ";
					}

				return text.Trim();
				}
			}


		[IncludeInMemento]
		public string RowAlias
			{
			get
				{
				var text = "";

				// For example, alias columns holding 12 and "North" give "12 North". Without alias
				// columns the result is an empty string, which makes DisplayName fall back to the
				// key.
				if (Table.RowAliasColumns != null)
					{
					foreach (var rowAliasColumn in Table.RowAliasColumns)
						text += TypeConversionHelper.ObjectToString(this[rowAliasColumn.ColumnIdentifier], Global.Core.TaskManagement.ThreadFactory.CurrentThread.CultureUI) + " ";

					text = text.Trim();
					}

				return text;
				}
			}


		public IDataRowTemplate Template
			{
			get { throw new NotImplementedException(); }
			}



		/// <summary>
		/// The wrapped row has no template and so no column domain; the general printer formats
		/// the raw value.
		/// </summary>
		public string GetDisplayValue(IColumnIdentifier columnIdentifier, GARDETOR.Common.Core.Print.IPrintFormatInformation printFormatInformation)
			{
			return GARDETOR.Common.Core.PrintHelper.ObjectToString(this[columnIdentifier], printFormatInformation);
			}
		#endregion


		#region Indexers
		public object this[IColumnIdentifier column]
			{
			get
				{
				// Values are looked up by column name. For nullable columns, a stored value equal
				// to the schema's NullValue is reported as null, which reverses the setter below.
				object result = _wrappedDataRow[column.ColumnName];

				IColumnSchema columnSchema = ColumnSchemas[column];

				if (columnSchema.IsNullable && result != null && result.Equals(columnSchema.NullValue))
					result = null;

				return result;
				}
			set
				{
				object value2Set = value;

				// Both null and DBNull are written as the column's NullValue. With a NullValue of
				// -1, setting null stores -1, and the getter turns that back into null for a
				// nullable column.
				if (value2Set == null || value2Set is DBNull)
					value2Set = ColumnSchemas[column].NullValue;

				_wrappedDataRow[column.ColumnName] = value2Set;
				}
			}


		public object this[int columnIndex]
			{
			get
				{
				// The ordinal is resolved to an identifier first, so access by position gets the
				// same null mapping.
				return this[ColumnSchemas[columnIndex].ColumnIdentifier];
				}
			set
				{
				this[ColumnSchemas[columnIndex].ColumnIdentifier] = value;
				}
			}
		#endregion


		#region Members of IMementoOriginator
		public IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable)
			{
			return MementoFactoryDatabase.CreateDataRow(this, metaInformationLookUpTable);
			}


		public void SetMemento(IMemento memento)
			{
			throw new NotSupportedException();
			}
		#endregion
		}
	}
