using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Database.MetaQuery;
using GARDETOR.Common.Database.Schema;
using System;
using System.Collections;
using System.Collections.Generic;

namespace GARDETOR.Common.Database
{
   /// <summary>
   /// A view over one primary table plus optional linked tables. Column schemas come from all of
   /// them, but row permissions, keys, audit columns, format and workspace come only from the
   /// primary table. Rows, templates, lookups and row events come from the data row source, which
   /// can be the primary table itself or a compound result set.
   /// </summary>
   public abstract class ADataTableView : IDataTableView
   {
      private IBasicFrame _basicFrame = null;
      private IDataTable _basePrimaryDataTable = null;
      private IEnumerable _baseLinkedDataTables = null;
      private IDataRowSource _dataRowSource = null;
      private List<IColumnIdentifier> _columns = null;
      private string _viewName = null;
      private IColumnSchemaCollectionView _columnSchemaCollectionView = null;
      private IColumnSchema[] _rowAliasColumns = null;

      /// <summary> Gets and sets the underlying BasicFrame class </summary>
      public IBasicFrame BasicFrame
      {
         // Creates a frame through the factory on first read, so this getter never returns null.
         get
         {
            if (_basicFrame == null)
            {
               _basicFrame = GARDETOR.Global.Core.BasicFrameFactory.Create();
            }

            return _basicFrame;
         }
         // The setter does not replace the stored frame. It hands the value to UpdateClass on the
         // current frame, creating that frame first if none exists yet.
         set
         {
            BasicFrame.UpdateClass(value);
         }
      }      

      /// <summary> Initializes a new instance of the <see cref="ADataTableView"/> class. </summary>
      /// <param name="basicFrame"> The underlying basic frame. </param>
      /// <param name="basePrimaryDataTable"> The primary table underlying the <see cref="ADataTableView"/> instance. </param>
      /// <param name="baseLinkedDataTables"> The collection of linked tables underlying the <see cref="ADataTableView"/> instance. </param>
      /// <param name="dataRowSource"> Can be primary table or compound result set. </param>
      /// <param name="columns"> Collection of column identifiers underlying the <see cref="ADataTableView"/> instance. </param>
      /// <param name="rowAliasColumns"> Collection of rowAlias column identifiers underlying the <see cref="ADataTableView"/> instance. </param>
      /// <param name="viewName"> The view name underlying the <see cref="ADataTableView"/> instance. </param>
      public ADataTableView(IBasicFrame basicFrame, IDataTable basePrimaryDataTable, IEnumerable baseLinkedDataTables,
                            IDataRowSource dataRowSource,
                            List<IColumnIdentifier> columns, List<IColumnIdentifier> rowAliasColumns, string viewName)
      {
         // Assigned through the property, so the given frame goes through UpdateClass on a newly
         // created frame.
         BasicFrame = basicFrame;
         _basePrimaryDataTable = basePrimaryDataTable;
         _baseLinkedDataTables = baseLinkedDataTables;
         // The list is kept as given and is first read when the Columns collection is built.
         _columns = columns;
         _dataRowSource = dataRowSource;
         _viewName = viewName;
         // rowAliasColumns must not be null. An empty list gives an empty array.
         _rowAliasColumns = new IColumnSchema[rowAliasColumns.Count];

         // Reading Columns here builds the column view during construction, so the table and
         // column fields must already be set above. This happens only when the list is non-empty.
         // Each identifier must resolve in the view's columns.
         for (int i = 0; i < rowAliasColumns.Count; i++)
         {
            _rowAliasColumns[i] = Columns[rowAliasColumns[i]];
         }

         // dataRowSource must not be null. All six source events are re-raised by the view with
         // the view as sender.
         _dataRowSource.DataRowAdded += new DataRowAdded(_dataRowSource_DataRowAdded);
         _dataRowSource.DataRowAdding += new DataRowAdding(_dataRowSource_DataRowAdding);
         _dataRowSource.DataRowChanged += new DataRowChanged(_dataRowSource_DataRowChanged);
         _dataRowSource.DataRowChanging += new DataRowChanging(_dataRowSource_DataRowChanging);
         _dataRowSource.DataRowDeleted += new DataRowDeleted(_dataRowSource_DataRowDeleted);
         _dataRowSource.DataRowDeleting += new DataRowDeleting(_dataRowSource_DataRowDeleting);
      }

      /// <summary>
      /// Forwards the source event only when the view has subscribers. The args object is passed on
      /// unchanged, so a subscriber of the view sees and sets the same object the source raised.
      /// </summary>
      void _dataRowSource_DataRowDeleting(IDataRowSource dataRowSource, DataRowSourceRowCancelableEventArgs eventArgs)
      {
         if (this.DataRowDeleting != null)
         {
            this.DataRowDeleting(this, eventArgs);
         }
      }

      void _dataRowSource_DataRowDeleted(IDataRowSource dataRowSource, DataRowSourceRowEventArgs eventArgs)
      {
         if (this.DataRowDeleted != null)
         {
            this.DataRowDeleted(this, eventArgs);
         }
      }

      void _dataRowSource_DataRowChanging(IDataRowSource dataRowSource, DataRowSourceRowCancelableEventArgs eventArgs)
      {
         if (this.DataRowChanging != null)
         {
            this.DataRowChanging(this, eventArgs);
         }
      }

      void _dataRowSource_DataRowChanged(IDataRowSource dataRowSource, DataRowSourceRowEventArgs eventArgs)
      {
         if (this.DataRowChanged != null)
         {
            this.DataRowChanged(this, eventArgs);
         }
      }

      void _dataRowSource_DataRowAdding(IDataRowSource dataRowSource, DataRowSourceRowCancelableEventArgs eventArgs)
      {
         if (this.DataRowAdding != null)
         {
            this.DataRowAdding(this, eventArgs);
         }
      }

      void _dataRowSource_DataRowAdded(IDataRowSource dataRowSource, DataRowSourceRowEventArgs eventArgs)
      {
         if (this.DataRowAdded != null)
         {
            this.DataRowAdded(this, eventArgs);
         }
      }

      #region IDataTable Members
      /// <summary>
      /// Gets the column schema for the given column identifier.
      /// </summary>
      public IColumnSchema this[IColumnIdentifier column]
      {
         // The identifier must belong to the view's column collection, not just to one of the base
         // tables.
         get { return this.Columns[column]; }
      }

      /// <summary>
      /// Gets the column schema for the ith column.
      /// </summary>
      IColumnSchema ITableSchema.this[int ordinalPosition]
      {
         // Explicit interface member, so it is reachable only through ITableSchema.
         get { return this.Columns[ordinalPosition]; }
      }

      /// <summary>
      /// Can rows be added to the table.
      /// </summary>
      public bool CanAddRows
      {
         // Only the primary table decides whether rows can be added, deleted or updated. Linked
         // tables are not consulted.
         get { return _basePrimaryDataTable.CanAddRows; }
      }

      /// <summary>
      /// Can rows be deleted from the table.
      /// </summary>
      public bool CanDeleteRows
      {
         get { return _basePrimaryDataTable.CanDeleteRows; }
      }

      /// <summary>
      /// Can rows in the table be updated.
      /// </summary>
      public bool CanUpdateRows
      {
         get { return _basePrimaryDataTable.CanUpdateRows; }
      }

      /// <summary>
      /// Gets the collection of column schema associated with this table schema.
      /// </summary>
      public IColumnSchemaCollection Columns
      {
         get
         {
            // Built once on first access and cached for the life of the view.
            if (_columnSchemaCollectionView == null)
            {
               List<IColumnSchemaCollection> baseColumnSchemaCollections = new List<IColumnSchemaCollection>();

               // The primary table's columns come first, then each linked table's columns in
               // enumeration order.
               baseColumnSchemaCollections.Add(_basePrimaryDataTable.Columns);

               // Null linked tables means the view covers the primary table alone.
               if (_baseLinkedDataTables != null)
               {
                  // Each item must be an IDataTable, otherwise the foreach cast throws
                  // InvalidCastException.
                  foreach (IDataTable dataTable in _baseLinkedDataTables)
                  {
                     baseColumnSchemaCollections.Add(dataTable.Columns);
                  }
               }

               _columnSchemaCollectionView = CreateColumnSchemaCollectionView(baseColumnSchemaCollections, _columns);
            }

            return _columnSchemaCollectionView;
         }
      }

      /// <summary> Virtual method for creation of the used ColumnSchemaCollectionView. </summary>
      /// <param name="baseColumnSchemaCollections"> The base column schema collections. </param>
      /// <param name="columns"> The columns. </param>
      protected virtual IColumnSchemaCollectionView CreateColumnSchemaCollectionView(List<IColumnSchemaCollection> baseColumnSchemaCollections, List<IColumnIdentifier> columns)
      {
         return new ColumnSchemaCollectionView(baseColumnSchemaCollections, columns, this);
      }

      /// <summary>
      /// Gets the column schema representing the row creation time.
      /// </summary>
      public IColumnSchema ColumnSchemaCreationTime
      {
         get { return _basePrimaryDataTable.ColumnSchemaCreationTime; }
      }

      /// <summary>
      /// Gets the column schema representing the row creator.
      /// </summary>
      public IColumnSchema ColumnSchemaCreator
      {
         get { return _basePrimaryDataTable.ColumnSchemaCreator; }
      }

      /// <summary>
      /// Gets the column schema representing the row editor.
      /// </summary>
      public IColumnSchema ColumnSchemaEditor
      {
         get { return _basePrimaryDataTable.ColumnSchemaEditor; }
      }

      /// <summary>
      /// Gets the column schema representing the row edit time.
      /// </summary>
      public IColumnSchema ColumnSchemaEditTime
      {
         get { return _basePrimaryDataTable.ColumnSchemaEditTime; }
      }

      /// <summary>
      /// Gets the collection of foreign key column schemas associated with this table schema.
      /// </summary>
      public IList<IColumnSchema> ForeignKeyColumns
      {
         get { return _basePrimaryDataTable.ForeignKeyColumns; }
      }

      /// <summary>
      /// Gets the name of the dataset.
      /// </summary>
      public string Name
      {
         // The name is the view name given at construction, not the primary table's name.
         get { return this.TableName; }
      }

      /// <summary>
      /// Gets the namespace name.
      /// </summary>
      public string NamespaceName
      {
         // Always null for a view.
         get { return null; }
      }

      /// <summary>
      /// Gets the collection of column schemas that define the structure of the primary key.
      /// </summary>
      public IColumnSchema[] PrimaryKey
      {
         // May be null. IsPartOfPrimaryKey treats null as no key.
         get { return _basePrimaryDataTable.PrimaryKey; }
      }

      /// <summary>
      /// Set and get the RowAliasColumns.
      /// </summary>			
      public IColumnSchema[] RowAliasColumns
      {
         get { return _rowAliasColumns; }
         // The setter replaces the array without checking it against the view's columns.
         set { _rowAliasColumns = value; }
      }

      /// <summary>
      /// Gets the collection of rows associated with this table.
      /// </summary>
      public IDataRowCollection Rows
      {
         get { return _dataRowSource.Rows; }
      }

      /// <summary>
      /// Gets the collection of rows associated with this table, which can not be modified.
      /// </summary>
      public IDataRowCollection RowsReadOnly
      {
         get { return _dataRowSource.RowsReadOnly; }
      }

      /// <summary>
      /// Gets the name of the table represented by this schema instance.
      /// </summary>
      public string TableName
      {
         get { return _viewName; }
      }

      /// <summary>
      /// Gets the parent workspace.
      /// </summary>
      public IWorkspace Workspace
      {
         get { return _basePrimaryDataTable.Workspace; }
      }

      /// <summary>
      /// Gets the data table used to instantiate this <see cref="Database.DataTableView"/> instance.
      /// </summary>
      public IDataTable DataTablePrimary
      {
         get { return _basePrimaryDataTable; }
      }

      /// <summary>
      /// Gets a list of data tables linked to the primary data table used to instantiate this <see cref="Database.DataTableView"/> instance.
      /// </summary>
      public IList DataTablesLinked
      {
         get
         {
            // A new list is built on every call, so changing it has no effect on the view. It is
            // empty when no tables are linked.
            List<IDataTable> dataTables = new List<IDataTable>();

            if (_baseLinkedDataTables != null)
            {
               foreach (IDataTable dataTable in _baseLinkedDataTables)
               {
                  dataTables.Add(dataTable);
               }
            }

            return dataTables;
         }
      }

      /// <summary>
      /// Returns true if data tables are linked.
      /// </summary>
      public bool HasLinkedDataTables
      {
         // Builds the full list just to count it.
         get { return this.DataTablesLinked.Count > 0; }
      }

      #endregion

      #region IDataRowSource Members

      public DatasetFormat DatasetFormat
      {
         get { return _basePrimaryDataTable.DatasetFormat; }
      }

      #endregion


      #region IDataRowTemplateSource Members

      /// <summary>
      /// Gets the default row creation template.
      /// </summary>
      public IDataRowTemplate DefaultTemplate
      {
         get { return _dataRowSource.DefaultTemplate; }
      }

      /// <summary>
      /// Gets a list of the templates for use in row creation.
      /// </summary>
      public IList Templates
      {
         get { return _dataRowSource.Templates; }
      }

      #endregion

      #region IDataRowCollection Members

      /// <summary>
      /// An event that is dispatched after a row has been added.
      /// </summary>
      public event DataRowAdded DataRowAdded;

      /// <summary>
      /// An event that is dispatched before a row is being added.
      ///		The row being added is cancelable
      /// </summary>
      public event DataRowAdding DataRowAdding;

      /// <summary>
      /// An event that is dispatched after a row has been changed.
      /// </summary>
      public event DataRowChanged DataRowChanged;

      /// <summary>
      /// An event that is dispatched before a row is being changed.
      ///		The row being changed is cancelable.
      /// </summary>
      public event DataRowChanging DataRowChanging;

      /// <summary>
      /// An event that is dispatched after a row has been deleted.
      /// </summary>
      public event DataRowDeleted DataRowDeleted;

      /// <summary>
      /// An event that is dispatched before a row is being deleted
      ///		The row being deleted is cancelable.
      /// </summary>
      public event DataRowDeleting DataRowDeleting;

      #endregion


      /// <summary>
      /// Returns true if the given column is included in this collection.
      /// </summary>
      /// <param name="column"> The column to check. </param>
      public bool Contains(IColumnIdentifier column)
      {
         return (this.Columns.Contains(column));
      }

      /// <summary>
      /// Creates a row with the given template.
      /// </summary>
      public IDataRow CreateRow(IDataRowTemplate template)
      {
         return _dataRowSource.CreateRow(template);
      }

      /// <summary>
      /// Creates a row with the given dataRow.
      ///		The dataRow is copied.
      ///		The new row is exclusive of the dataSourd dataRow.
      /// </summary>
      public IDataRow CreateRow(IDataRow dataRowToCopy, IEnumerable dataSourceColumns)
      {
         return _dataRowSource.CreateRow(dataRowToCopy, dataSourceColumns);
      }

      public void Dispose()
      {            
         _dataRowSource.DataRowAdded -= new DataRowAdded(_dataRowSource_DataRowAdded);
         _dataRowSource.DataRowAdding -= new DataRowAdding(_dataRowSource_DataRowAdding);
         _dataRowSource.DataRowChanged -= new DataRowChanged(_dataRowSource_DataRowChanged);
         _dataRowSource.DataRowChanging -= new DataRowChanging(_dataRowSource_DataRowChanging);
         _dataRowSource.DataRowDeleted -= new DataRowDeleted(_dataRowSource_DataRowDeleted);
         _dataRowSource.DataRowDeleting -= new DataRowDeleting(_dataRowSource_DataRowDeleting);
      }

      public bool EqualsDataSource(IDataset dataset)
      {
         throw new NotImplementedException();
      }

      /// <summary>
      /// Finds and returns a data row matching the given primary key values.
      ///		Null is returned if not row is found.
      /// </summary>			
      public IDataRow Find(object[] primaryKeyValues)
      {
         return _dataRowSource.Find(primaryKeyValues);
      }

      public ISelectionSet Find(ICondition condition)
      {
         return _dataRowSource.Find(condition);
      }      

      /// <summary>
      /// Returns true if the given column identifier belongs to the primary key.
      /// </summary>
      /// <param name="columnIdentifier"> The column identifier. </param>
      /// <returns> True if the given column identifier belongs to the primary key. </returns>
      public bool IsPartOfPrimaryKey(IColumnIdentifier columnIdentifier)
      {
         // With no primary key, no column is part of it.
         if (this.PrimaryKey == null)
         {
            return false;
         }
         else
         {
            foreach (IColumnSchema columnSchema in this.PrimaryKey)
            {
               // Matching uses Equals on the column identifiers.
               if (columnSchema.ColumnIdentifier.Equals(columnIdentifier))
               {
                  return true;
               }
            }

            return false;
         }
      }
   }
}
