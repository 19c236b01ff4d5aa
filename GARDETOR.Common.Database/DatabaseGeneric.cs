using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.FileSystem;
using GARDETOR.Common.Database.Adapter;
using GARDETOR.Common.Database.ConnectionInformation;
using GARDETOR.Common.Database.Data;
using GARDETOR.Common.Database.MetaQuery;
using GARDETOR.Common.Database.Schema;
using System;
using System.Collections.Generic;
using System.Data;

namespace GARDETOR.Common.Database
{
	/// <summary>
	/// A workspace over a single database adapter. Queries and updates go to the adapter, and raw
	/// results are wrapped by DataTableFactory using this instance's frame.
	/// </summary>
	class DatabaseGeneric : IDatabase, IWorkspaceDatabase
	{
	   private IBasicFrame _basicFrame = null;
		private IDatabaseAdapter _databaseAdapter = null;
		private IDatabaseSchema _databaseSchema = null;

	   /// <remarks> Lazy implementation - Creates BasicFrame on first request. </remarks>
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
	      set
	      {
	         // The setter passes the value to UpdateClass on the current frame, creating that
	         // frame first if needed.
	         BasicFrame.UpdateClass(value);
	      }
	   }

      /// <remarks> Lazy implementation - Creates DatabaseSchema on first request. </remarks>
      private IDatabaseSchema DatabaseSchema
      {
         get
         {
            if (_databaseSchema == null)
            {
               // Loaded from the adapter on first use and never reset in this class. Table names
               // and existence checks keep that first result after CreateTable or Delete.
               _databaseSchema = _databaseAdapter.GetDatabaseSchema();
            }

            return _databaseSchema;
         }
      }

      public DatabaseGeneric(IBasicFrame basicFrame, IDatabaseAdapter databaseAdapter)
		{
			// Assigned through the property so the frame goes through UpdateClass.
			BasicFrame = basicFrame;
			_databaseAdapter = databaseAdapter;
		}

		#region IDatabase Members
		/// <summary>
		/// Sends the updated records back to the database.  
		/// </summary>
		/// <param name="dataTable">The table to send back to the database.
		///			The table must have the same structure of the table returned by Execute.
		///			If the dataTable is added to, then all records in the table will be inserted into the target database.
		///			If the dataTable is updated, then all records in the table will be updated in the target database.
		///			If the dataTable is deleted from, then all records in the database that have the primary key values will be set to null.
		///			If the dataTable is loaded with Transaction Shapshot records, then insert, updates, and deletions will performed accordingly.
		/// </param>
		/// <returns>The total number of records affected.  Zero or less failure.</returns>
		public int AcceptTableChanges(IDataTable dataTable)
		{
         // The table is converted to a Microsoft DataTable before the adapter writes it. The
         // result is the adapter's count.
         object rawDataTable = GARDETOR.Global.Database.DataTableFactory.ConvertToMicrosoftDataTable(dataTable);
         return _databaseAdapter.UpdateTable(rawDataTable);
		}

		/// <summary>
		/// Excutes the meta query and converts the returned raw object into a <see cref="IDataTable" /> instance if possible.
		/// </summary>		
		public IDataTable Execute(IMetaQuery metaQuery)
		{
         // The adapter returns an untyped raw object, and the factory turns it into an IDataTable.
         object rawDataTable = _databaseAdapter.Execute(metaQuery);
         return GARDETOR.Global.Database.DataTableFactory.Create(rawDataTable, this.BasicFrame);
		}

		/// <summary>
		/// Executes the default command for the given query.
		///		This method is used to execute insert, update, and delete commands.
		/// </summary>
		/// <returns>The result from the default command for the given query.</returns>		
		public int ExecuteNonQuery(IMetaQuery metaQuery)
		{
         return _databaseAdapter.ExecuteNonQuery(metaQuery);;
		}

		/// <summary>
		/// Gets the table for the given table name.
		///		Throws an exception if the table or tables are not found or a connection to the database can not be established.
		/// </summary>		
		public IDataTable GetDataTable(string tableName)
		{
         // Selects all columns of the named table.
         IMetaQuery metaQuery = GARDETOR.Global.Database.MetaQuery.StatementFactory.SelectFrom("*", tableName);
         return Execute(metaQuery);
		}
		#endregion
		#region IDatabaseSchema Members

      /// <inheritdoc />
      [IncludeInMemento]
      public IConnectionInformation ConnectionInformation
      {
         // Read straight from the adapter, so it does not load the schema.
         get { return _databaseAdapter.ConnectionInformation; }
      }

		/// <summary>
		/// Returns true if the given dataset table is contained in this collection.
		/// </summary>
		public bool ContainsDataTable(string dataTableName)
		{
         return DatabaseSchema.ContainsDataTable(dataTableName);
		}

		/// <summary>
		/// Returns true if the given dataset table view is contained in this collection.
		/// </summary>
		public bool ContainsDataTableView(string dataTableViewName)
		{
         return DatabaseSchema.ContainsDataTableView(dataTableViewName);
		}

		/// <summary>
		/// Gets the names of all the DataTables associated with this database.
		/// </summary>
      [IncludeInMemento]
		public IList<string> DataTableNames
		{ 
			get { return this.DatabaseSchema.DataTableNames; }
		}

		/// <summary>
		/// Gets a list of the names of the DataTableViews associated with this database.
		/// </summary>
      [IncludeInMemento]
      public IList<string> DataTableViewNames
		{ 
			get { return this.DatabaseSchema.DataTableViewNames; }
		}
		
		/// <summary>
		/// Gets the ITableSchema for the given table name from the DatabaseSchema.
		/// </summary>
		public ITableSchema GetDataTableSchema(string dataTableName)
		{
         return DatabaseSchema.GetDataTableSchema(dataTableName);
		}

		/// <summary>
		/// Gets the name of this workspace.
      /// DataTable.Name: database_name.schema_name.table_name
		/// </summary>
      [IncludeInMemento]
		public string Name
		{
         // Reading the name loads the schema. DatabaseManagementSystem uses this name as the
         // registry key.
         get { return this.DatabaseSchema.Name; }
		}

	   /// <inheritdoc />
	   public WorkspaceTypeDatabase WorkspaceTypeDatabase
	   {
	      get { throw new NotImplementedException(); }
	   }

		#endregion
		#region IWorkspaceDatabase Members

		/// <summary>
		/// Creates a table with the specified name in the database.
		/// </summary>
      /// <param name="tableSchema">Provides information about the schema of the create table.</param>
		public IDataTable CreateTable(ITableSchema tableSchema)
		{
         IStatement metaQuery = GetCreateTableStatement(tableSchema);

			// Only a result of exactly zero throws. Any other value, including a negative one,
			// counts as success.
			if (this.ExecuteNonQuery(metaQuery) == 0)
			{
				throw new Exception("Failed to create table.");
			}

         // The new table is read back by name through a select-all query.
         return GetDataTable(tableSchema.TableName);
		}

		#endregion
		#region IWorkspace Members

		/// <summary>
		/// Gets the description of the workspace.
		/// </summary>
		public string Description
		{
         get { return ""; }
		}

		/// <summary>
		/// Gets a bit mask of the supported dataset formats.
		/// </summary>
      [IncludeInMemento]
		public DatasetFormat SupportedDatasetFormats
		{
         // Table is the only supported format.
         get { return DatasetFormat.DataTable; }
		}

		/// <summary>
		/// Gets the type of this workspace.
		/// </summary>
      [IncludeInMemento]
		public WorkspaceCategory WorkspaceCategory
		{
         get { return WorkspaceCategory.DBMS; }
		}

		#endregion
		#region IWorkspaceInformation Members

		/// <summary>
		/// Gets the connection properties for the workspace like
		///		On ImportAccessDatabase connection properties may include things like a WorkspacePassword.
		///		On OracleDatabase connection properties mya include things like database name and directory.
		/// WARNING: If connection string or otherwise contains sensitive information like Password than its exposed!
		/// </summary>		
      public IPropertySet ConnectionProperties
      {
         get { throw new NotImplementedException(); }
      }

		#endregion
		#region IWorkspace Members

		/// <summary>
		/// Deletes the given dataset.
		/// </summary>
		public void Delete(IDataset dataset)
		{
         // Deletes by the dataset's name.
         this.Delete(dataset.Name);
		}

		/// <summary>
		/// Deletes the dataset with the given name.
		/// </summary>		
		public void Delete(string datasetName)
		{
         // The adapter splits the name into namespace and table parts.
         IParticleTableName particleTableName =  _databaseAdapter.GetParticleTableName(datasetName);
         IStatement metaQuery = GetDeleteTableStatement(particleTableName.NamespaceName, particleTableName.TableName);

         // The number of affected rows is not checked here.
         this.ExecuteNonQuery(metaQuery);
		}

		/// <summary>
		/// Returns true if the dataset with the given name exists in the workspace.
		///		The dataset name is case insensitive.
		/// </summary>
		public bool Exists(string datasetName)
		{
         throw new NotImplementedException();
		}

		/// <summary>
		/// Gets the local path will not return a network, Internet, or database connection path.
		/// </summary>
		public IPath Path
		{
         get { throw new NotImplementedException(); }
		}

		/// <summary>
		/// Creates a new dataset given a source dataset.
		/// </summary>
      public IDataset Import(IDataset dataset)
		{
         throw new NotImplementedException();
		}

		/// <summary>
		/// Creates a new dataset given a source dataset and new dataset name.
		/// </summary>
      public IDataset Import(IDataset dataset, string newDatasetName)
		{
         throw new NotImplementedException();
		}

		/// <summary>
		/// Imports all the datasets from the given workspace into this workspace.
		/// The exact behavior varies by workspace and probably involves creating a copy of the given workspace.
		/// </summary>
      public void Import(IWorkspace workspace)
		{
         throw new NotImplementedException();
		}

		/// <summary>
		/// Opens the dataset with the given name or row condition.
		/// </summary>
      public IDataset Open(string datasetName)
		{
         throw new NotImplementedException();
		}

		/// <summary>
		/// Checks to see if the new dataset name is valid.
		/// </summary>
		public ValidateDatasetNameResult ValidateDatasetName(string datasetName, out string correctedDatasetName)
		{
         throw new NotImplementedException();
		}

		#endregion

	   public void Dispose()
	   {
	      throw new NotImplementedException();
	   }

      private IStatement GetCreateTableStatement(ITableSchema tableSchema)
	   {
         throw new NotImplementedException();
	   }

	   private IStatement GetDeleteTableStatement(string namespaceName, string tableName)
	   {
	      throw new NotImplementedException();
	   }

      /// <summary> Serves as forgotten Interface-method. </summary>
	   public IList<string> GetDatasetNames()
	   {
	      throw new NotImplementedException();
	   }

      /// <summary>
      /// Create and return an instance of IMemento containing the state.
      /// </summary>
      public IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable)
      {
         // Built by MementoFactoryData from this instance. Properties marked IncludeInMemento that
         // read names load the schema from the adapter.
         return GARDETOR.Common.Database.Data.MementoFactoryData.CreateWorkspace(this, metaInformationLookUpTable);
      }

      /// <summary>
      /// Restore state using the given memento.
      /// </summary>
      public void SetMemento(IMemento memento)
      {
         // A saved memento cannot be applied back to a database.
         throw new NotSupportedException();
      }

   }
}
