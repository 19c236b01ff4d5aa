/*
 * Holds a data table as a memento, built either from a live IDataTable or from a stored property
 * set, with both constructors only forwarding to AMemento. Stored values land in plain
 * auto-properties. ResolvePropertyNameConflict decides where a stored property whose name does not
 * match goes. Although the name starts with "A", the class is not abstract, so it can be created
 * directly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Reflection;
using GARDETOR.Common.Database.MetaQuery;
using GARDETOR.Common.Database.Schema;

namespace GARDETOR.Common.Database
{
    /// <summary>
    /// Read-only snapshot of a data table: schema and capability flags are plain settable
    /// properties, while rows, lookup, creation and disposal throw.
    /// </summary>
    public class ADataTableDump : AMemento, IDataTable
    {
        /// <summary>
        /// Snapshots a live table; this class adds nothing beyond the base call.
        /// </summary>
        public ADataTableDump(IDataTable toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
            : base(toDump, metaInformationLookUpTable)
        { }

        /// <summary>
        /// Rebuilds the snapshot from its stored property form.
        /// </summary>
        public ADataTableDump(IPropertySet propertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
            : base(propertySetRepresentation, metaInformationLookUpTable)
        { }

        /// <summary>
        /// A stored "ReadOnly" property is restored into CanUpdateRows; any other conflicting name
        /// throws.
        /// </summary>
        public override IPropertyInfo ResolvePropertyNameConflict(string propertyName)
        {
            // The property info for CanUpdateRows is returned, so the restoring logic writes the
            // stored value there unchanged.
            if (propertyName == "ReadOnly")
            {
                return Global.Core.Reflection.ReflectionManager.GetProperty(GetType(), "CanUpdateRows");
            }
            // NotImplementedException, not NotSupportedException, so any new conflicting stored
            // name stops the restore.
            throw new NotImplementedException();
        }

        #region properties
        /// <summary>
        /// Throws even though Columns is stored; look columns up through Columns instead.
        /// </summary>
        public IColumnSchema this[IColumnIdentifier column] => throw new NotSupportedException();

        public IColumnSchema this[int ordinalPosition] => throw new NotSupportedException();

        #region properties defined by IDataContainer, IBasic and IDataset
        /// <summary>
        /// A snapshot carries no frame, so both get and set throw.
        /// </summary>
        public IBasicFrame BasicFrame
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }
        #endregion

        #region properties defined by IDataRowSource
        /// <summary>
        /// These three flags are stored values only; nothing in this class enforces them.
        /// </summary>
        public bool CanAddRows { get; set; }

        public bool CanDeleteRows { get; set; }

        public bool CanUpdateRows { get; set; }
        #endregion

        #region properties defined by ITableSchema and ITableSchemaEdit
        public IColumnSchemaCollection Columns { get; set; }

        public IColumnSchema ColumnSchemaCreationTime { get; set; }

        public IColumnSchema ColumnSchemaCreator { get; set; }

        public IColumnSchema ColumnSchemaEditor { get; set; }

        public IColumnSchema ColumnSchemaEditTime { get; set; }

        public DatasetFormat DatasetFormat { get; set; }

        /// <summary>
        /// Stored directly, whereas ADataTable computes it as Templates[0]. Here it can therefore
        /// disagree with Templates if the two are assigned separately.
        /// </summary>
        public IDataRowTemplate DefaultTemplate { get; set; }

        public IList<IColumnSchema> ForeignKeyColumns { get; set; }

        public string Name { get; set; }

        public string NamespaceName { get; set; }

        public IColumnSchema[] PrimaryKey { get; set; }

        public IColumnSchema[] RowAliasColumns { get; set; }

        public virtual IDataRowCollection Rows { get; set; }

        public virtual IDataRowCollection RowsReadOnly { get; set; }

        public string TableName { get; set; }

        public IList Templates { get; set; }

        /// <summary>
        /// Throws, just as the live ADataTable does, though with NotSupportedException instead of
        /// NotImplementedException.
        /// </summary>
        public IWorkspace Workspace => throw new NotSupportedException();
        #endregion
        #endregion

        #region methods
        #region members defined by IDataTable
        public IDataRow CreateRow(IDataRowTemplate template)
            => throw new NotSupportedException();

        /// <summary>
        /// Copying into a snapshot is refused; copy rows into a live table created for that
        /// purpose.
        /// </summary>
        public IDataRow CreateRow(IDataRow dataRowToCopy, IEnumerable dataSourceColumns)
            => throw new NotSupportedException();

        public bool EqualsDataSource(IDataset dataset) => throw new NotSupportedException();

        public IDataRow Find(object[] primaryKeyValues) => throw new NotSupportedException();

        public ISelectionSet Find(ICondition condition) => throw new NotSupportedException();
        #endregion

        #region members defined by ITableSchema and ITableSchemaEdit
        /// <summary>
        /// Throws NotImplementedException, unlike the other members, which throw
        /// NotSupportedException.
        /// </summary>
        public bool Contains(IColumnIdentifier column) => throw new NotImplementedException();

        /// <summary>
        /// ADataRow's copy constructor calls IsPartOfPrimaryKey on its table, so building a row
        /// copy against a snapshot throws here.
        /// </summary>
        public bool IsPartOfPrimaryKey(IColumnIdentifier columnIdentifier) => throw new NotSupportedException();
        #endregion

        #region members defined by IDisposable
        /// <summary>
        /// Throws, so a using block around a snapshot fails on exit.
        /// </summary>
        public void Dispose() => throw new NotSupportedException();
        #endregion
        #endregion

        #region events
        #region members defined by IDataTable
        /// <summary>
        /// Declared only to satisfy IDataTable; nothing in this class raises them, so handlers
        /// attached to a snapshot are never called.
        /// </summary>
        public event DataRowAdded DataRowAdded;
        public event DataRowAdding DataRowAdding;
        public event DataRowChanged DataRowChanged;
        public event DataRowChanging DataRowChanging;
        public event DataRowDeleted DataRowDeleted;
        public event DataRowDeleting DataRowDeleting;
        #endregion
        #endregion
    }
}
