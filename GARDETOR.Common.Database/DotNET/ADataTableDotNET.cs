using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Database.MetaQuery;
using GARDETOR.Common.Database.Schema;

namespace GARDETOR.Common.Database.DotNET {
	/// <summary>
	/// DataTable that serves as its own schema; its rows are created as DataRowDotNET, with the
	/// primary key used as the alias columns.
	/// </summary>
	public abstract class ADataTableDotNET : DataTable, IDataTable, ITableSchema, IMementoOriginator {
		
		private IBasicFrame _basicFrame;
		public IBasicFrame BasicFrame 
		{ 		
			get 
			{
				if (_basicFrame == null) {
					_basicFrame = GARDETOR.Global.Core.BasicFrameFactory.Create();
				}

				return _basicFrame; 
			}
			set 
			{
				BasicFrame.UpdateClass(value);
			} 
		}
	
		protected ADataTableDotNET(IBasicFrame basicFrame): this(basicFrame, null, null) {
		}

		public ADataTableDotNET(IBasicFrame basicFrame, IEnumerable dataColumns, IColumnSchema[] primaryKey) {
			BasicFrame = basicFrame;

			// Columns must exist before the key is set, because SetPrimaryKey resolves key columns
			// by name.
			SetDataColumns(dataColumns);

			SetPrimaryKey(primaryKey);
		}

        /// <summary>
        /// ctor to copy a systemDataTable
        /// </summary>
        public ADataTableDotNET(IBasicFrame basicFrame, DataTable systemDataTable) {
            BasicFrame = basicFrame;

            // The copied columns are new objects; the source columns stay with their own table.
            SetDataColumns(systemDataTable.Columns);

            // The source key columns are matched by name against the copied columns.
            SetPrimaryKey(systemDataTable.PrimaryKey);

            foreach(string propKey in systemDataTable.ExtendedProperties.Keys)
            {
                // Values are shared, not cloned, and a duplicate key throws ArgumentException.
                this.ExtendedProperties.Add(propKey, systemDataTable.ExtendedProperties[propKey]);
            }
            
            //copy rows from origianl table
            foreach(DataRow dataRow in systemDataTable.Rows) {
                ADataRowDotNET newRow = this.NewRow() as ADataRowDotNET;

                // Values are copied by column name, and rows are added one at a time in source
                // order, so constraints are checked as each row is added.
                foreach(IColumnSchema columnSchema in this.Columns) {
                    newRow[columnSchema.ColumnIdentifier.ToString()] = dataRow[columnSchema.ColumnIdentifier.ToString()];
                }
                base.Rows.Add(newRow);
            }
        }

        /// <summary>
        /// Set Schema of all dataColumns using a list of IDataColumns
        /// </summary>
        /// <param name="dataColumns"></param>
        private void SetDataColumns(IEnumerable dataColumns) {
			if(dataColumns != null) {
				foreach(object dataColumn in dataColumns) {

					IColumnSchema temp = dataColumn as IColumnSchema;
                    DataColumn tempSys = null;

					// Elements may be IColumnSchema or DataColumn; anything else is rejected.
					if(temp == null  ) {
						// wenn nicht als IDataColumn gecastet werden kann, muss es direkt
						// castbar sein zu DataColumn
						DataColumn tempSys2 = dataColumn as DataColumn;

						if(tempSys2 == null) {
							throw new NotSupportedException("Enumeration must contain either type IColumnSchema or DataColumn");
						}

						// A copy is added, so a column owned by another table can be passed in.
						tempSys = CopyColumnSchema(tempSys2);
					} else {
                        tempSys = CopyColumnSchema(temp);
					}
					try {
                        base.Columns.Add(tempSys);
					} catch (DuplicateNameException) {
						// The .NET duplicate-name error is translated into the framework's own
						// exception.
						throw new DuplicatedColumnNameException(this, (IColumnSchema)tempSys);
					}
				}
			}
		}

		protected void SetPrimaryKey(IEnumerable primaryKey) {
            if(primaryKey == null) {
                // A null argument clears the key, while an empty sequence leaves the existing key
                // unchanged.
                base.PrimaryKey = null;
            } else {
                List<DataColumn> dataColumnList = new List<DataColumn>();

                foreach (object column in primaryKey) {

                    IColumnSchema tempDC = column as IColumnSchema;

                    if (tempDC == null) {
                        DataColumn tempDC2 = column as DataColumn;

                        if (!(column is DataColumn)) {
                            throw new NotSupportedException("Enumeration must contain either type IColumnSchema or DataColumn");
                        }

                        tempDC = new ColumnSchemaDotNET(tempDC2);
                    }

                    // Every key column must already be in the table; otherwise
                    // PrimaryKeyNotFoundException is thrown before any key is set.
                    if (!base.Columns.Contains(tempDC.ColumnIdentifier.ColumnName)) {
                        throw new PrimaryKeyNotFoundException(primaryKey);
                    }

                    dataColumnList.Add(base.Columns[tempDC.ColumnIdentifier.ColumnName]);
                }

                try {
                    if (dataColumnList.Count > 0) {
                        base.PrimaryKey = (dataColumnList.ToArray());
                    }
                } catch {
                    throw new InvalidPrimaryKeyException(primaryKey);
                }
            }
		}

        public new virtual void Dispose() {
            base.Dispose();
        }

        protected override  Type GetRowType() {
            return typeof(ADataRowDotNET);
        }

        protected override  DataRow NewRowFromBuilder(DataRowBuilder builder) {
            // Every new row gets the current primary key columns as its alias columns; rows
            // created before SetPrimaryKey get null.
            return new DataRowDotNET(builder, this.RowAliasColumns);
        }

		/// <summary>
		/// Copies a ColumnScheme to a DataColumn
		/// </summary>
		/// <param name="columnSchemaToCopy"></param>
		/// <returns></returns>
		protected virtual DataColumn CopyColumnSchema(IColumnSchema columnSchemaToCopy) {
            return new ColumnSchemaDotNET(columnSchemaToCopy);
		}

		protected virtual DataColumn CopyColumnSchema(DataColumn dataColumnToCopy) {
            return new ColumnSchemaDotNET(dataColumnToCopy);
		}

		#region ITableSchema Members
        /// <summary>
        /// Collection of all ColumnSchemas
        /// </summary>
        [IncludeInMemento()]
        public new IColumnSchemaCollection Columns {
			get {
                // A fresh wrapper is built on each call.
                return new ColumnSchemaCollectionDotNET(base.Columns, this, this.BasicFrame);
			}
		}

		/// <summary>
		/// Primary key column of this data table
		/// </summary>
		[IncludeInMemento()]
		public new IColumnSchema[] PrimaryKey { 
			get { 
				
				if(base.PrimaryKey == null) {
					return null;
				}

				IColumnSchema[] ret = new IColumnSchema[base.PrimaryKey.Length];

				for (int columnNr = 0; columnNr < base.PrimaryKey.Length; columnNr++) {
					// Key columns that are not IColumnSchema end up as null entries in the array.
					ret[columnNr] = base.PrimaryKey [columnNr] as IColumnSchema; 
				}
				return ret;
			}
		}
		
		/// <summary>
		/// gets a bool that indicates if the column belongs to primaryKeyColumnsCollection
		/// </summary>
		/// <param name="columnIdentifier">columnIdentifier to be checked</param>
		/// <returns>true -> column is part of PK | false column not part of PK</returns>
		public bool IsPartOfPrimaryKey(IColumnIdentifier columnIdentifier) {
			if(PrimaryKey == null) {
				return false;
			}

			foreach (IColumnSchema column in this.PrimaryKey) {
				if(column.ColumnIdentifier.Equals(columnIdentifier)) {
					return true;
				}
			}
			return false;
		}
        
        /// <summary>
		/// Columns be used as an alias for a row
		/// </summary>
		[IncludeInMemento()] 
		public IColumnSchema[] RowAliasColumns {
            // Row aliases always follow the primary key, and they cannot be set.
            get { return this.PrimaryKey; }
            set { throw new NotSupportedException(); } 
		}

        /// <summary>
        /// gets namespace of this table
        /// </summary>
        [IncludeInMemento()]
        public string NamespaceName {
            // Always null, so namespace comparisons in the lookup code throw on this type.
            get { return null; } // DataTableDotNET has no NamespaceName. It has only tableNames 
        }

        [IncludeInMemento()]
        IColumnSchemaCollection ITableSchema.Columns {
            get {
                return this.Columns;
            }
        }

        /// <summary>
        /// gets a list of column schemas of this table which are foreign keys
        /// </summary>
        [IncludeInMemento()]
        public IList<IColumnSchema> ForeignKeyColumns {
            get {
                throw new NotImplementedException();
            }
        }

		#region ColumnNamesCollection
        
		/// <summary>
		/// Determines, whether the column exixst in the current table.
		/// </summary>
		/// <param name="column">Column name</param>
		/// <returns>True, if exists</returns>
		public bool Contains(IColumnIdentifier column) {
            return this.Columns.Contains(column);
		}

        public IColumnSchema this[int ordinalPosition]
        {
            get { return this.Columns[ordinalPosition]; }
        }

        /// <summary>
        /// Returns ColumnSchema based on ColumnName
        /// </summary>
        /// <param name="column"></param>
        /// <returns></returns>
        public IColumnSchema this[IColumnIdentifier column] {
            get { return this.Columns[column]; }
        }
		#endregion

		#endregion

		#region IDataTable Members

        public event DataRowAdded DataRowAdded;
        public event DataRowChanged DataRowChanged;
        public event DataRowDeleted DataRowDeleted;

        public event DataRowAdding DataRowAdding;
        public event DataRowChanging DataRowChanging;
        public event DataRowDeleting DataRowDeleting;

        public virtual bool ReadOnly {
            get { return false; }
        }

        /// <summary>
        /// A table that is not read-only allows adding, deleting and updating rows.
        /// </summary>
        public virtual bool CanAddRows {
            get { return !ReadOnly; }
        }

        public virtual bool CanDeleteRows {
            get { return !ReadOnly; }
        }

        public virtual bool CanUpdateRows {
            get { return !ReadOnly; }
        }

        public IDataRow CreateRow(IDataRowTemplate template) {

            ADataRowDotNET tempRow = this.NewRow() as ADataRowDotNET;

            foreach(IColumnSchema column in this.Columns) {
                object value = null;

                template.GetValue(column.ColumnIdentifier, out value);

                // The template fills value; a null value is stored as the column's NullValue.
                tempRow[column.ColumnIdentifier] = value;
            }

            // The row is added once its values are filled, so key constraints check the template
            // values.
            base.Rows.Add(tempRow);

            return tempRow;
        }

        public IDataRowTemplate DefaultTemplate {
            get { throw new NotImplementedException(); }
        }

        public System.Collections.IList Templates {
            get { throw new NotImplementedException(); }
        }
        
        public virtual IDataRow CreateRow(IDataRow dataRowToCopy, System.Collections.IEnumerable dataSourceColumns) {
            // Duplicate source column names throw ArgumentException from the dictionary.
            Dictionary<string, IColumnIdentifier> origColIdentifier = new Dictionary<string, IColumnIdentifier>();

            IEnumerable dataSourceCols = null;

            // When no columns are given, all columns of the source row are copied.
            if(dataSourceColumns == null) {
                dataSourceCols = dataRowToCopy.ColumnSchemas;
            } else {
                dataSourceCols = dataSourceColumns;
            }

            foreach(IColumnSchema columnSchemaSorce in dataSourceCols) {
                origColIdentifier.Add(columnSchemaSorce.ColumnIdentifier.ColumnName, columnSchemaSorce.ColumnIdentifier);
            }

            //loop through each column-schema and copy its values
            ADataRowDotNET newDataRow = this.NewRow() as ADataRowDotNET;
            // Keeps a link back to the source row.
            newDataRow.OriginalDataRow = dataRowToCopy;
            string colName = "";

            foreach(IColumnSchema columnSchemaDest in this.Columns) {
                colName = columnSchemaDest.ColumnIdentifier.ColumnName;
                // Only columns whose names match are copied; the other columns keep their
                // defaults.
                if(origColIdentifier.ContainsKey(colName)) {
                    //copy the value
                    newDataRow[columnSchemaDest.ColumnIdentifier] = dataRowToCopy[origColIdentifier[colName]];
                }
            }

            // The row is added, then accepted, so it starts as Unchanged instead of Added.
            base.Rows.Add(newDataRow);

            ((DataRow)newDataRow).AcceptChanges();

            return newDataRow;
        }

        /// <summary>
        /// Liefert die Instanz der Zeilenauflistung dieser Tabelle.
        /// </summary>
        public new virtual IDataRowCollection Rows {
            // A new wrapper is built on each read.
            get { return new DataRowCollectionDotNET(base.Rows); }
        }

        public IDataRowCollection RowsReadOnly
        {
            get { return this.Rows; }
        }

        /// <summary>
        /// Columns with creation information.
        /// </summary>
        public IColumnSchema ColumnSchemaCreator { 
            get; 
            protected set;
        }

        /// <summary>
        /// ColumnSchema containing the Date/DateTime value, when this data row has been created.
        /// </summary>
        public IColumnSchema ColumnSchemaCreationTime { 
            get;
            protected set;
        }

        /// <summary>
        /// Columns with last editor information.
        /// </summary>
        public IColumnSchema ColumnSchemaEditor { 
            get; 
            protected set;
        }

        /// <summary>
        /// ColumnSchema containing the Date/DateTime value, when this data row has been changed.
        /// </summary>
        public IColumnSchema ColumnSchemaEditTime { 
            get; 
            protected set;
        }

        public virtual bool EqualsDataSource(IDataset dataset) {
            throw new NotImplementedException();
        }

        /// <summary>
        /// gets the tableName of this table
        /// </summary>
        public virtual string Name {
            get { return this.TableName; }
        }

        /// <summary>
        /// Gets the dataset format, where the data resides.
        /// </summary>
        public virtual GARDETOR.Common.Core.Data.DatasetFormat DatasetFormat {
            get { return Common.Core.Data.DatasetFormat.DataTable; }
        }

        /// <summary>
        /// gets the workspace which holds the data of this dataset
        /// </summary>
        public virtual GARDETOR.Common.Core.Data.IWorkspace Workspace {
            get { throw new NotImplementedException(); }
        }

        public ISelectionSet Find(ICondition condition) {
            throw new NotImplementedException();
        }

		public IDataRow Find(object[] primaryKeyValues) {
			throw new NotImplementedException();
		}

		#endregion

        #region IMementoOriginator Members

        public IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable) {
            return MementoFactoryDatabase.CreateDataTable(this, metaInformationLookUpTable);
        }

        public void SetMemento(IMemento memento) {
            throw new NotSupportedException();
        }

        string ITableSchema.TableName {
            get {
                return this.TableName;
            }
        }

        #endregion
    }
}
