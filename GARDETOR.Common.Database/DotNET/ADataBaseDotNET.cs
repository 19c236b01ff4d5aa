/*
 * Presents a System.Data DataSet as the program's database. The constructor names the set and adds
 * the given tables. Tables wraps the underlying table collection. FindTable splits a
 * "namespace.table" name and searches that wrapper, and DataTableNames lists the names back in the
 * same form. Only the naming and lookup members are backed by the DataSet. CreateMemento hands the
 * instance to the schema memento factory, and restoring from a memento is rejected.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Database.ConnectionInformation;
using GARDETOR.Common.Database.MetaQuery;
using GARDETOR.Common.Database.Schema;

namespace GARDETOR.Common.Database.DotNET {
    public abstract class ADataBaseDotNET : DataSet, IBasic, IDatabase, IDatabaseSchema {
		private IBasicFrame _basicFrame;
		/// <summary>
		/// The frame is created lazily from the global factory on first read. The setter does not
		/// replace it: it reads the current frame, creating one if needed, and passes the new value
		/// to its UpdateClass.
		/// </summary>
		public IBasicFrame BasicFrame 
		{ 		
			get 
			{
				if (_basicFrame == null) {
					_basicFrame = Global.Core.BasicFrameFactory.Create();
				}
				return _basicFrame; 
			}
			set 
			{
				BasicFrame.UpdateClass(value);
			} 
		}

		protected ADataBaseDotNET(IBasicFrame bf, string dbName): this(bf, dbName, null) {
		}

		/// <summary>
		/// A null dbName becomes an empty DataSetName. A null dataTables adds no tables.
		/// </summary>
		public ADataBaseDotNET(IBasicFrame bf, string dbName, IEnumerable dataTables) {
			BasicFrame = bf;

			if(dbName == null)
				this.DataSetName = "";
			else
				this.DataSetName = dbName;

			// Data Tables zuweisen
			if(dataTables != null) {
				// The foreach casts each item to ADataTableDotNET, so an item of any other type
				// throws InvalidCastException. Adding a table that already belongs to another
				// DataSet fails in DataSet.Tables.Add.
				foreach (ADataTableDotNET dataTable in dataTables) {
					base.Tables.Add(dataTable);
				}
			}
        }

        /// <summary>
        /// Because this method hides DataSet.Dispose with new, only calls made through this type or
        /// a subclass reach it. A call through an IDisposable reference goes to the base method
        /// directly.
        /// </summary>
        public virtual new void Dispose() {

            base.Dispose();
        }

		/// <summary>
		/// The collection with dataTables
		/// </summary>
		[IncludeInMemento()]
		public new IDataTableCollection Tables {
			get { 
                // The property returns null until the default authorization manager is
                // initialized. After that, each read builds a new wrapper over the same base
                // collection.
                if (!Global.Core.AuthorizationManagerDefault.Initialized) return null;
                return new DataTableCollectionDotNET(base.Tables);
			}
		}

		/// <summary>
		/// Find table based on table Name
		/// </summary>
		/// <param name="tableName">name of the table. Lower and upper case is idescendant</param>
		/// <returns></returns>
		public IDataTable FindTable(string tableName) {
			
			// For example, " Sales.Orders " is trimmed and split into namespace "sales" and table
			// "orders". "Orders" gives table "orders" with namespace "". "a.b.c" has three parts
			// and throws. A null tableName fails at Trim.
			string[] splitString = tableName.Trim().Split('.');

			if(splitString.Length > 2) {
				// mehr als 1 punkt gegeben
				throw new Exception("Es darf nur ein Punkt in tableName angegeben sein, dh. es kann nicht mehr als 1 namespace vorhanden sein.");
			}

			string nameSpaceName = "";
			string dataTableName = "";

			if(splitString.Length == 1) {
				dataTableName = splitString[0].ToLower();
			} else {
				nameSpaceName = splitString[0].ToLower();
				dataTableName = splitString[1].ToLower();
			}

			// The wrapper compares both parts with CurrentCultureIgnoreCase, so the lowering above
			// does not change the outcome.
			return this.Tables.Find(dataTableName, nameSpaceName);
		}

		public IConnectionInformation ConnectionInformation {
			get {
				throw new NotImplementedException();
			}
		}
		
		/// <summary>
		/// Gibt den Namen der Datenbank zurück.
		/// </summary>
		[IncludeInMemento()]
		public string Name { 
			get {
				return this.DataSetName;
			}
		}

		/// <summary>
		/// Gibt die Namen aller vorhanden Tabllen-Instanzen wieder.
		/// </summary>
		[IncludeInMemento()]
		public IList<string> DataTableNames {
			get {
				List<string> ret = new List<string>();
				foreach (IDataTable dt in base.Tables) {
					// A table with an empty namespace is listed by its bare name, and any other
					// table is listed as "namespace.table". Both forms are accepted by FindTable.
					// The foreach casts every table to IDataTable.
					if(dt.NamespaceName.Equals("", StringComparison.CurrentCultureIgnoreCase)) {
						ret.Add(dt.TableName);
					} else {
						ret.Add(dt.NamespaceName + "." + dt.TableName);
					}
				}
				return ret;
			}
		}

		public IList<string> DataTableViewNames {
			get {
				throw new NotImplementedException();
			}
		}

		/// <summary>
		/// Gibt true wieder, wenn die Tabelle gefunden wird, ansonsten false.
		/// </summary>
		/// <param name="dataTableName">Name der Tabelle.</param>
		/// <returns></returns>
		public bool ContainsDataTable(string dataTableName) {
			// This goes through FindTable, so the same parsing, the same exceptions and the same
			// authorization condition apply.
			if(this.FindTable(dataTableName) != null) {
				return true;
			}
			return false;
		}

		public bool ContainsDataTableView(string dataTableViewName) {
			throw new NotImplementedException();
		}

		public GARDETOR.Common.Database.Schema.ITableSchema GetDataTableSchema(string dataTableName) {
			throw new NotImplementedException();
		}

		public int AcceptTableChanges(IDataTable dataTable) {
			throw new NotImplementedException();
		}

		public IDataTable Execute(IMetaQuery metaQuery) {
			throw new NotImplementedException();
		}

		public int ExecuteNonQuery(IMetaQuery metaQuery) {
			throw new NotImplementedException();
		}

		public IDataTable GetDataTable(string tableName) {
			throw new NotImplementedException();
		}

        public IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable) {
            // The memento is built from the schema view of this database, using the given
            // meta-information lookup table.
            return Schema.MementoFactorySchema.CreateDatabaseSchema(this, metaInformationLookUpTable);
        }

        public void SetMemento(IMemento memento) {
            throw new NotSupportedException();
        }
    }
}
