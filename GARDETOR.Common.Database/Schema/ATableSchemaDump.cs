/*
 * Snapshot of a table schema as a memento. The table and namespace name, the column collection,
 * and the primary key, foreign key, row alias and audit columns are all plain settable properties.
 * Both indexers and Contains forward to the stored Columns collection. BasicFrame and
 * IsPartOfPrimaryKey throw NotSupportedException.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Database.Schema
{
    public class ATableSchemaDump : AMemento, ITableSchema
    {
        public ATableSchemaDump(ITableSchema toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
            : base(toDump, metaInformationLookUpTable)
        {
            // NOP
        }

        public ATableSchemaDump(IPropertySet propertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
            : base(propertySetRepresentation, metaInformationLookUpTable)
        {
            // NOP
        }

        /// <summary>
        /// Both indexers forward to Columns, so they behave as that collection does; with a dump
        /// collection an unknown identifier throws KeyNotFoundException.
        /// </summary>
        public virtual IColumnSchema this[IColumnIdentifier column] 
        {
            get 
            {
                return this.Columns[column];
            }
        }

        public virtual IColumnSchema this[int ordinalPosition]
        {
            get 
            {
                return this.Columns[ordinalPosition];
            }
        }

        /// <summary>
        /// Both accessors throw, so a frame cannot be read from or attached to a dump.
        /// </summary>
        public IBasicFrame BasicFrame 
        { 
            get 
            {
                throw new NotSupportedException();
            }
            set 
            {
                throw new NotSupportedException();
            }
        }

        public virtual IColumnSchemaCollection Columns 
        {
            get;
            set;
        }

        public IColumnSchema ColumnSchemaCreationTime 
        { 
            get;
            set;
        }

        public IColumnSchema ColumnSchemaCreator 
        {
            get;
            set;
        }

        public IColumnSchema ColumnSchemaEditor 
        {
            get;
            set;
        }

        public IColumnSchema ColumnSchemaEditTime 
        {
            get;
            set;
        }

        public virtual IList<IColumnSchema> ForeignKeyColumns 
        {
            get;
            set;
        }

        public string NamespaceName 
        {
            get;
            set;
        }

        public virtual IColumnSchema[] PrimaryKey 
        {
            get;
            set;
        }

        public IColumnSchema[] RowAliasColumns 
        {
            get;
            set;
        }

        public string TableName 
        {
            get;
            set;
        }

        /// <summary>
        /// Forwards to Columns and throws NullReferenceException if Columns has not been set.
        /// </summary>
        public bool Contains(IColumnIdentifier column)
        {
            return this.Columns.Contains(column);
        }

        /// <summary>
        /// Always throws, even though PrimaryKey is stored.
        /// </summary>
        public bool IsPartOfPrimaryKey(IColumnIdentifier columnIdentifier)
        {
            throw new NotSupportedException();
        }
    }
}
