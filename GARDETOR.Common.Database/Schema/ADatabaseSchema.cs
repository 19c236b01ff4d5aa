/*
 * Base for per-database schema views that forward every query to an IDatabaseAdapter. Table and
 * view names, table schemas, the database name and the connection information are fetched from the
 * adapter on each call, with nothing cached here. The Contains methods search those name lists
 * ignoring case. Mementos are created through MementoFactorySchema, while restoring from one is
 * not supported.
 */
using System.Collections.Generic;
using GARDETOR.Common.Database.Adapter;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Database.ConnectionInformation;
using GARDETOR.Common.Core;

namespace GARDETOR.Common.Database.Schema
{
    internal abstract class ADatabaseSchema : IDatabaseSchema
    {
        #region Private Fields

        private IDatabaseAdapter _databaseAdapter;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// The adapter must not be null, since every member dereferences it.
        /// </summary>
        public ADatabaseSchema(IDatabaseAdapter databaseAdapter)
        {
            _databaseAdapter = databaseAdapter;
        }

        #endregion Public Constructors

        #region IDatabaseSchema Members

        [IncludeInMemento]
        public IConnectionInformation ConnectionInformation
        {
            get
            {
                return _databaseAdapter.ConnectionInformation;
            }
        }

        #endregion IDatabaseSchema Members

        #region IDatabaseSchemaDataTable Members

        /// <summary>
        /// Fetches the full name list from the adapter on every call and compares ignoring case in
        /// the current culture, so "Orders" matches "ORDERS".
        /// </summary>
        public bool ContainsDataTable(string dataTableName)
        {
            foreach (string dataTableNameO in this.DataTableNames)
            {
                if (dataTableNameO.Equals(dataTableName, System.StringComparison.CurrentCultureIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }

        public bool ContainsDataTableView(string dataTableViewName)
        {
            foreach (string dataTableViewNameO in this.DataTableViewNames)
            {
                if (dataTableViewNameO.Equals(dataTableViewName, System.StringComparison.CurrentCultureIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Each read makes a new adapter request, so callers testing many names should keep the
        /// list instead of reading the property repeatedly.
        /// </summary>
        public IList<string> DataTableNames
        {
            get
            {
                return _databaseAdapter.GetDataTableNames(null);
            }
        }

        public IList<string> DataTableViewNames
        {
            get
            {
                return _databaseAdapter.GetDataTableViewNames(null);
            }
        }

        public ITableSchema GetDataTableSchema(string dataTableName)
        {
            return _databaseAdapter.GetDataTableSchema(dataTableName);
        }

        #endregion IDatabaseSchemaDataTable Members

        #region IMementorator Members
        public string Name
        {
            get
            {
                return _databaseAdapter.GetDatabaseName();
            }
        }

        public IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable)
        {
            return MementoFactorySchema.CreateDatabaseSchema(this, metaInformationLookUpTable);
        }

        public void SetMemento(IMemento memento)
        {
            throw new System.NotSupportedException();
        }

        #endregion IMementorator Members
    }
}
