/*
 * Describes one table: its namespace and name, an ordered column collection built from the given
 * columns, a primary key that points at those stored columns, and a foreign key list derived on
 * first read. The constructor depends on its order of steps. The frame is set first. Then a
 * ColumnSchemaCollection is created with this table as owner. Only after that can the primary key
 * be mapped by identifier into the collection. Row alias columns fall back to the primary key, and
 * lookups by position or identifier forward to the column collection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text;

using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Database.Schema
{
    /// <summary>
    /// Base table description. It holds the ordered columns, the primary key and a lazily built
    /// foreign key list.
    /// </summary>
    [DataContract]
    public abstract class ATableSchema : ITableSchema
    {
        /// <summary>
        /// Stays null until BasicFrame is first read. The getter then fills it from
        /// Global.Core.BasicFrameFactory.
        /// </summary>
        private IBasicFrame _basicFrame;

        [DataMember]
        protected string namespaceName;

        /// <summary>
        /// The empty default is overwritten by the constructor, which may pass null. Unlike
        /// NamespaceName, the TableName getter does not replace null.
        /// </summary>
        [DataMember]
        protected string tableName = "";

        [DataMember]
        protected IColumnSchema[] primaryKey;

        [DataMember]
        protected IColumnSchemaCollection columnSchemes;

        /// <summary>
        /// Set only through the RowAliasColumns setter. Assigning null brings back the primary key
        /// fallback.
        /// </summary>
        private IColumnSchema[] _rowAliasColumns;
        /// <summary>
        /// Stays null until ForeignKeyColumns is first read and is never reset after that.
        /// </summary>
        private IList<IColumnSchema> _foreignKeyColumns;

        public IBasicFrame BasicFrame
        {
            get 
            {
                if (_basicFrame == null)
                {
                    _basicFrame = Global.Core.BasicFrameFactory.Create();
                }
                return _basicFrame;
            }
            // The setter copies into the existing frame through UpdateClass rather than replacing
            // it. The getter creates the frame on first use.
            set 
            {
                this.BasicFrame.UpdateClass(value);
            }
        }

        public ATableSchema(string namespaceName, string tableName, IEnumerable columnSchemas,
            IColumnSchema[] primaryKey, IBasicFrame basicFrame)
        {
            // This assignment goes through the setter, which reads the getter first. A new frame
            // is created by the factory and the argument is passed to its UpdateClass, so the
            // field does not hold the argument object.
            this.BasicFrame = basicFrame;
            this.namespaceName = namespaceName;
            this.tableName = tableName;
            // Primary key entries are mapped to the columns stored in this table by identifier, so
            // they refer to the table's own copies. A key column missing from the columns throws.
            this.columnSchemes = new ColumnSchemaCollection(columnSchemas, this);
            // A null primaryKey leaves the field null. PrimaryKey then returns null,
            // IsPartOfPrimaryKey returns false, and RowAliasColumns returns null while no alias
            // columns are set.
            if (primaryKey != null)
            {
                this.primaryKey = new IColumnSchema[primaryKey.Length];
                for (int i = 0; i < primaryKey.Length; i++)
                {
                    // Each entry is looked up by identifier in the new collection. For example, a
                    // key of two columns gives an array of length 2, and each entry is the stored
                    // copy that CreateColumnSchema produced, not the object passed in.
                    this.primaryKey[i] = this.columnSchemes[primaryKey[i].ColumnIdentifier];
                }
            }
        }

        [IncludeInMemento]
        public string NamespaceName
        {
            get
            {
                // A null namespace, for example after deserialization, is reported as an empty
                // string.
                if (namespaceName == null)
                {
                    namespaceName = "";
                }
                return namespaceName;
            }
        }

        [IncludeInMemento]
        public string TableName
        {
            get
            {
                return tableName;
            }
        }

        [IncludeInMemento]
        public IColumnSchema[] RowAliasColumns
        {
            // Without explicit alias columns, the primary key is used. That can be null.
            get 
            {
                if (_rowAliasColumns == null)
                {
                    return this.PrimaryKey;
                }
                return _rowAliasColumns;
            }
            set 
            {
                _rowAliasColumns = value;
            }
        }

        [IncludeInMemento]
        public IColumnSchemaCollection Columns 
        { 
            get 
            {
                return this.columnSchemes;
            }
        }

        public bool IsPartOfPrimaryKey(IColumnIdentifier columnIdentifier)
        {
            if (primaryKey == null)
            {
                return false;
            }
            // This is a linear scan over the key columns that stops at the first match.
            foreach (IColumnSchema columnSchema in primaryKey)
            {
                // Uses object.Equals on the identifier, so the identifier's own override decides.
                if (columnSchema.ColumnIdentifier.Equals(columnIdentifier))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The internal array itself is returned. Writing to its elements changes the key that this
        /// table and IsPartOfPrimaryKey report.
        /// </summary>
        [IncludeInMemento]
        public IColumnSchema[] PrimaryKey 
        { 
            get 
            {
                return this.primaryKey;
            }
        }

        [IncludeInMemento]
        public IList<IColumnSchema> ForeignKeyColumns 
        { 
            get 
            {
                // Built once and cached. Columns added later are not picked up.
                if (_foreignKeyColumns == null)
                {
                    _foreignKeyColumns = new List<IColumnSchema>();
                    foreach (IColumnSchema columnSchema in this.Columns)
                    {
                        if (columnSchema.IsForeignKeyColumn)
                        {
                            _foreignKeyColumns.Add(columnSchema);
                        }
                    }
                }
                return _foreignKeyColumns;
            }
        }

        /// <summary>
        /// These four column properties are set only through protected setters. Nothing in this
        /// class assigns them, so they stay null unless a derived class does.
        /// </summary>
        public IColumnSchema ColumnSchemaCreator 
        {
            get;
            protected set;
        }

        public IColumnSchema ColumnSchemaCreationTime 
        {
            get;
            protected set;
        }

        public IColumnSchema ColumnSchemaEditor
        {
            get;
            protected set;
        }

        public IColumnSchema ColumnSchemaEditTime
        {
            get;
            protected set;
        }

        public bool Contains(IColumnIdentifier column)
        {
            return this.Columns.Contains(column);
        }

        /// <summary>
        /// The index is a position in the column collection's order. When that collection is an
        /// AColumnSchemaCollection, MoveColumn can make it differ from the column's stored
        /// OrdinalPosition.
        /// </summary>
        public IColumnSchema this[int ordinalPosition]
        {
            get 
            {
                return this.Columns[ordinalPosition];
            }
        }

        public IColumnSchema this[IColumnIdentifier column]
        {
            get 
            {
                return this.Columns[column];
            }
        }

        /// <summary>
        /// Writes one header line with the table and namespace names, then one line per column from
        /// that column's ToString, in collection order.
        /// </summary>
        public override string ToString()
        {
            StringBuilder rootTableLv = new StringBuilder();
            rootTableLv.AppendLine("Table Schema von " + this.TableName + " in Namespace/Schema: " + this.NamespaceName);
            foreach (IColumnSchema columnSchema in this.Columns)
            {
                rootTableLv.AppendLine(columnSchema.ToString());
            }
            return rootTableLv.ToString();
        }

        /// <summary>
        /// The snapshot is built by MementoFactorySchema.CreateTableSchema. SetMemento throws, so a
        /// table cannot be restored in place from a memento.
        /// </summary>
        public virtual IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable)
        {
            return MementoFactorySchema.CreateTableSchema(this, metaInformationLookUpTable);
        }

        public virtual void SetMemento(IMemento memento)
        {
            throw new NotSupportedException();
        }
    }
}
