using System;
using System.Collections;
using System.Data;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Database.Schema;

namespace GARDETOR.Common.Database.DotNET {
    /// <summary>
    /// Read-only wrapper over a DataTableCollection with case-insensitive lookup by namespace and
    /// table name.
    /// </summary>
    public abstract class ADataTableCollectionDotNET : IDataTableCollection, IEnumerable
    {
        private DataTableCollection dataTableCollection;

        protected ADataTableCollectionDotNET(IEnumerable tables) {
            // A table can belong to only one DataSet, so each table passed in must not already be
            // in another one, or Add throws.
            DataSet tempDataSet = new DataSet();
            
            // Every element must be an ADataTableDotNET, or the cast throws.
            foreach(ADataTableDotNET renameDataTable in tables) {
                tempDataSet.Tables.Add(renameDataTable);
            }
            this.dataTableCollection = tempDataSet.Tables;
        }

        protected ADataTableCollectionDotNET(DataTableCollection dataTableCollection) {
            this.dataTableCollection = dataTableCollection;
        }

        
        public override bool Equals(object obj) {
            ADataTableCollectionDotNET other = obj as ADataTableCollectionDotNET;
            return other != null && dataTableCollection.Equals(other.dataTableCollection);
        }

        public override int GetHashCode() {
            return dataTableCollection.GetHashCode();
        }

        public virtual IEnumerator GetEnumerator() {
            return dataTableCollection.GetEnumerator();
        }
        
        /// <summary>
        /// number of dataTables of this collection
        /// </summary>
        [IncludeInMemento()]
        public int Count
        {
            get { return dataTableCollection.Count; }
        }

        /// <summary>
        /// find a dataTable based on tableName
        /// </summary>
        /// <param name="tableName">tableName to be found. Lower and Upper case is descendant</param>
        /// <returns></returns>
        public IDataTable Find(string tableName)
        {
            // An empty namespace matches only tables whose NamespaceName is empty.
            return this.Find(tableName, "");
        }

        /// <summary>
        /// find a dataTable based on namespaceName.tableName
        /// </summary>
        /// <param name="tableName">tableName to be found. Lower and Upper case is descendant</param>
        /// <param name="namespaceName">namespaceName of dataTable to be found. Lower and Upper case is descendant.</param>
        /// <returns>the found dataTable (null if not found)</returns>
        public IDataTable Find(string tableName, string namespaceName)
        {
            // power loop to parse all datatables for locating the dataTable to be seeked
            foreach(IDataTable dataTable in dataTableCollection)
            {
                // The current culture is used for the case-insensitive comparison, and the first
                // match wins. A table with a null NamespaceName throws NullReferenceException
                // here.
                if (dataTable.NamespaceName.Equals(namespaceName, StringComparison.CurrentCultureIgnoreCase) 
                   && dataTable.TableName.Equals(tableName, StringComparison.CurrentCultureIgnoreCase))
                {
                    // dataTable found -> return it
                    return dataTable;
                }
            }
            return null;
        }

        /// <summary>
        /// gets dataTable by index
        /// </summary>
        /// <param name="index">dataTable Index</param>
        /// <returns>DataTable on index position</returns>
        public IDataTable this[int index]
        {
            // Tables of another type come back as null.
            get { return dataTableCollection[index] as ADataTableDotNET; }
        }

    }
}
