/*
 * Presents a System.Data DataColumnCollection as an IColumnSchemaCollection tied to a table
 * schema. Lookups by identifier first check the column name in the wrapped collection, then
 * compare the full identifier built from the table schema's namespace and table name. Adding goes
 * through the abstract CreateColumnSchema, so subclasses choose the DataColumn type. Equality and
 * hashing follow the wrapped collection, and enumeration yields its DataColumn objects. Insert,
 * move and memento restore are not supported.
 */
using System.Collections;
using System.Data;
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Database.Data.Validation;

namespace GARDETOR.Common.Database.Schema
{
    public abstract class AColumnSchemaCollectionDotNET : IColumnSchemaCollection
    {
        #region Private Fields

        private IBasicFrame _basicFrame;

        private ITableSchema _tableSchema;

        /// <summary>
        /// Not owned exclusively: the protected constructor below lets two wrappers share this same
        /// collection.
        /// </summary>
        private DataColumnCollection dataColumnCollection;

        #endregion Private Fields

        #region Public Constructors

        public AColumnSchemaCollectionDotNET(DataColumnCollection dataColumnCollection, ITableSchema tableSchema, IBasicFrame basicFrame)
        {
            this.BasicFrame = basicFrame;
            this.dataColumnCollection = dataColumnCollection;
            _tableSchema = tableSchema;
        }

        /// <summary>
        /// Shares the other wrapper's DataColumnCollection rather than copying it, so columns added
        /// through either object appear in both.
        /// </summary>
        protected AColumnSchemaCollectionDotNET(AColumnSchemaCollectionDotNET dataColumnSchemaCollection, ITableSchema tableSchema, IBasicFrame basicFrame)
            : this(dataColumnSchemaCollection.DataColumnCollection, tableSchema, basicFrame)
        {
        }

        #endregion Public Constructors

        #region Public Properties

        public IBasicFrame BasicFrame
        {
            get
            {
                if (_basicFrame == null)
                {
                    _basicFrame = GARDETOR.Global.Core.BasicFrameFactory.Create();
                }

                return _basicFrame;
            }

            // Does not replace the field; it copies the given frame into the current one through
            // UpdateClass. The constructor's assignment therefore first creates a frame through
            // the getter.
            set
            {
                this.BasicFrame.UpdateClass(value);
            }
        }

        protected DataColumnCollection DataColumnCollection
        {
            get
            {
                return dataColumnCollection;
            }
        }

        #endregion Public Properties

        #region Protected Methods

        protected abstract DataColumn CreateColumnSchema(IColumnSchema columnSchema);

        /// <summary>
        /// Builds the identifier this collection would give a column of that name. Namespace and
        /// table come from the table schema, or stay null when there is none.
        /// </summary>
        protected IColumnIdentifier GetColumnIdentifier(string columnName)
        {
            string namespaceName = null;
            string tableName = null;
            if (this.TableSchema != null)
            {
                namespaceName = this.TableSchema.NamespaceName;
                tableName = this.TableSchema.TableName;
            }

            return new ColumnIdentifier(columnName, tableName, namespaceName);
        }

        #endregion Protected Methods

        #region Base Class Overrides

        public override bool Equals(object obj)
        {
            // Equality and hash are delegated to the wrapped DataColumnCollection; another wrapper
            // is compared through the collection it wraps.
            AColumnSchemaCollectionDotNET other = obj as AColumnSchemaCollectionDotNET;
            if (other != null)
            {
                return this.DataColumnCollection.Equals(other.DataColumnCollection);
            }

            return this.DataColumnCollection.Equals(obj);
        }

        public override int GetHashCode()
        {
            return this.DataColumnCollection.GetHashCode();
        }

        #endregion Base Class Overrides

        #region IColumnSchemaCollection Members

        public virtual void AddColumn(IColumnSchema columnSchema)
        {
            DataColumn dataColumn = this.CreateColumnSchema(columnSchema);
            this.DataColumnCollection.Add(dataColumn);
        }

        public virtual void DeleteColumn(IColumnIdentifier column)
        {
            // Uses the identifier's string form as the column name; DataColumnCollection.Remove
            // throws ArgumentException if no column has that name.
            this.DataColumnCollection.Remove(column.ToString());
        }

        /// <summary>
        /// Neither InsertColumn nor MoveColumn is supported; both always throw. Columns can only be
        /// appended with AddColumn and removed with DeleteColumn.
        /// </summary>
        public virtual void InsertColumn(IColumnSchema columnSchema, int ordinalPosition)
        {
            throw new System.NotSupportedException("InsertColumn not supported for ColumnSchemaDotNET.");
        }

        public virtual void MoveColumn(IColumnSchema columnSchema, int ordinalPosition)
        {
            throw new System.NotSupportedException("InsertColumn not supported for ColumnSchemaDotNET.");
        }

        #endregion IColumnSchemaCollection Members

        #region IColumnSchemaCollection Members

        public IColumnSchema this[IColumnIdentifier column]
        {
            get
            {
                // A name that exists but belongs to a different table or namespace counts as
                // missing, so this throws IndexOutOfRangeException instead of returning another
                // table's column.
                if (!this.Contains(column))
                {
                    throw new System.IndexOutOfRangeException();
                }

                // A column that is not an IColumnSchema, such as a plain DataColumn added directly
                // to the wrapped collection, comes back as null from the cast.
                return this.DataColumnCollection[column.ColumnName] as IColumnSchema;
            }
        }

        public IColumnSchema this[int ordinalPosition]
        {
            get
            {
                // Positions outside 0..Count-1 throw from DataColumnCollection, and columns that
                // are not schema columns yield null.
                return this.DataColumnCollection[ordinalPosition] as IColumnSchema;
            }
        }

        #endregion IColumnSchemaCollection Members

        #region IColumnSchemaCollectionReadOnly Members

        [IncludeInMemento]
        public int Count
        {
            get
            {
                return this.DataColumnCollection.Count;
            }
        }

        [ExcludeFromMemento(ExcludeFromMemento.ExcludeReason.AvoidCycles)]
        public ITableSchema TableSchema
        {
            get
            {
                return _tableSchema;
            }
        }

        /// <summary>
        /// Two-step test: a name lookup first, then full identifier equality. Example: asking for
        /// column "Id" of table "A" in a collection whose schema is table "B" finds the name, fails
        /// equality, logs both identifiers and returns false.
        /// </summary>
        public bool Contains(IColumnIdentifier column)
        {
            if (!this.DataColumnCollection.Contains(column.ColumnName))
            {
                return false;
            }

            IColumnIdentifier columnT = this.GetColumnIdentifier(column.ColumnName);
            bool isEqual = columnT.Equals(column);
            if (!isEqual)
            {
                BasicFrame.DebugLogger.LogLine(string.Format("AColumnSchemaCollectionDotNETContains - Equals: ColumnToContain: {0} ColumnToEqual: {1}", column, columnT));
            }

            return isEqual;
        }

        /// <summary>
        /// Compares position by position using each column's own Equals, so the same columns in a
        /// different order are unequal, and two empty collections are equal.
        /// </summary>
        public bool Equals(IColumnSchemaCollection columnSchemaCollection)
        {
            if (columnSchemaCollection == null)
            {
                return false;
            }

            if (this.Count != columnSchemaCollection.Count)
            {
                return false;
            }

            for (int columnsIndex = 0; columnsIndex < this.Count; columnsIndex++)
            {
                if (!this[columnsIndex].Equals(columnSchemaCollection[columnsIndex]))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns -1 both for unknown names and for names whose full identifier does not match
        /// this collection's table.
        /// </summary>
        public int IndexOf(IColumnIdentifier column)
        {
            if (!this.Contains(column))
            {
                return -1;
            }

            return this.DataColumnCollection.IndexOf(column.ColumnName);
        }

        #endregion IColumnSchemaCollectionReadOnly Members

        #region IEnumerable Members

        /// <summary>
        /// Yields the DataColumn objects of the wrapped collection, which need not all be
        /// IColumnSchema instances.
        /// </summary>
        public virtual IEnumerator GetEnumerator()
        {
            return this.DataColumnCollection.GetEnumerator();
        }

        #endregion IEnumerable Members

        #region IMementorator Members
        public IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable)
        {
            return MementoFactorySchema.CreateColumnSchemaCollection(this, metaInformationLookUpTable);
        }

        public void SetMemento(IMemento memento)
        {
            throw new System.NotSupportedException();
        }

        #endregion IMementorator Members
    }
}
