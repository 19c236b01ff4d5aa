using System.Collections;
using System.Collections.Generic;
using System.Data;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Database.Schema;

namespace GARDETOR.Common.Database.DotNET {
    /// <summary>
    /// Snapshot of a DataColumnCollection: the column wrappers are built once, so columns added to
    /// the table later are missing from the lists and from Count.
    /// </summary>
    internal class DataColumnCollectionDotNETWrapper: IColumnSchemaCollection, IEnumerable, IMementoOriginator {
		internal DataColumnCollection _wrappedDataColumnCollection;
		private ITableSchema _tableSchema;

		private Dictionary<IColumnIdentifier, IColumnSchema> _columnSchemasDictionary;
		private List<IColumnSchema> _columnSchemas;
		private List<IColumnIdentifier> _columnIdentifiers;
		
		#region public methods
		public DataColumnCollectionDotNETWrapper(DataColumnCollection dataColumnCollectionToWrap, ITableSchema tableSchema) {
			this._wrappedDataColumnCollection = dataColumnCollectionToWrap;
			this._tableSchema = tableSchema;

			this._columnSchemasDictionary = new Dictionary<IColumnIdentifier, IColumnSchema>();
			this._columnIdentifiers = new List<IColumnIdentifier>();
			this._columnSchemas = new List<IColumnSchema>();

			foreach(object dataColumnToWrap in dataColumnCollectionToWrap) {
				IColumnSchema newSchema = new DataColumnDotNETWrapper(dataColumnToWrap as DataColumn, tableSchema);

				this._columnIdentifiers.Add(newSchema.ColumnIdentifier);
				this._columnSchemas.Add(newSchema);
				// A duplicate identifier throws ArgumentException, so identifiers must be unique.
				this._columnSchemasDictionary.Add(newSchema.ColumnIdentifier, newSchema);
			}
		}

		#region IColumnSchemaCollection Members

		/// <summary>
		/// Returns true if the actual Collection contains ColumnSchema with parameter-ColumnName; otherwise false.
		/// </summary>
		/// <param name="column">ColumnName to search for.</param>
		/// <returns>True, if ColumnName exists in the ColumnSchemaCollection</returns>
		public bool Contains(IColumnIdentifier column) {
			// Relies on IColumnIdentifier equality and hashing.
			return this._columnSchemasDictionary.ContainsKey(column);
		}

		/// <summary>
		/// gets the number of column schemas in this collection
		/// </summary>
		[IncludeInMemento()]
		public int Count {
			get { return this._columnSchemas.Count; }
		}

/// <summary>
/// Comparing an actual columnSchemaCollection with parameter-columnSchemaCollection and compares them completely
/// </summary>
/// <param name="columnSchemaCollection">Columns to compare.</param>
/// <returns>True, if is equal; false otherweise</returns>
		public bool Equals(IColumnSchemaCollection columnSchemaCollection) {

			if(columnSchemaCollection == null) {
				return false;
			}

			// check number of ColumnSchemas
			if(this.Count  != columnSchemaCollection.Count) {
				return false;
			}

			// compare all ColumnSchemas
			for(int i = 0; i < this.Count; i++) {
				if(!this[i].Equals(columnSchemaCollection[i])) {
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Returns the ordinal position of a column in the ColumnSchemaCollection
		/// </summary>
		/// <param name="column">Name of the column.</param>
		/// <returns>Ordinal position of the column.</returns>
		public int IndexOf(IColumnIdentifier column) {
			return this._columnIdentifiers.IndexOf(column);
		}

		#endregion

		#region public properties

		/// <summary>
		/// gets a reference to the TableSchema
		/// </summary>
		[ExcludeFromMemento(ExcludeFromMemento.ExcludeReason.AvoidCycles)]
		public ITableSchema TableSchema {
			get { return this._tableSchema; }
		}
	#endregion

	#region IColumnSchemaCollection Members
		public IColumnSchema this[int columnIndex] {
			get {
				return this._columnSchemas[columnIndex];
			}
		}

		/// <summary>
		/// gets a columnSchema based on the columnIdentifier
		/// </summary>
		public IColumnSchema this[IColumnIdentifier column] {
			get {
				// An unknown identifier throws KeyNotFoundException instead of returning null.
				return this._columnSchemasDictionary[column];
			}
		}
#endregion

		#endregion

		#region IEnumerable Members

		public IEnumerator GetEnumerator() {
			return this._columnSchemas.GetEnumerator();
		}

		#endregion
    
		#region Object overrides
        
		public override bool Equals(object obj) {
			return this.Equals(obj as IColumnSchemaCollection);
		}

		public override int GetHashCode() {
			// Equals compares contents, but the hash is taken from the wrapped collection, so two
			// equal wrappers can have different hashes.
			return this._wrappedDataColumnCollection.GetHashCode();
		}
#endregion


        #region IMementoOriginator Members

        public IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable) {
            return MementoFactorySchema.CreateColumnSchemaCollection(this, metaInformationLookUpTable);
        }

        public void SetMemento(IMemento memento) {
            throw new System.NotSupportedException();
        }
        #endregion
    }
}
