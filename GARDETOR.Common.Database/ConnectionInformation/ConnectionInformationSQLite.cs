/*
 * Supplies the settings for a local SQLite database: a connection string built from data source,
 * version and optional password. It also reports the SQLite workspace type and the provider name
 * that ADatabaseAdapter passes to DbProviderFactories. Its properties can be captured into a
 * memento, but a memento cannot be applied back.
 */
using System;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Database;
using GARDETOR.Common.Database.Data;
using System.Data.SQLite;
using System.Data.Common;

namespace GARDETOR.Common.Database.ConnectionInformation
{
    /// <summary>
    /// Connection settings for a local SQLite file; the connection type is always Native and no
    /// live connection object is held.
    /// </summary>
    internal class ConnectionInformationSQLite : IConnectionInformation, IMementoOriginator
    {
        #region Constructors

        public ConnectionInformationSQLite()
        { }

        public ConnectionInformationSQLite(string dataSource)
        {
            this.dataSource = dataSource;
        }

        public ConnectionInformationSQLite(string dataSource, string password)
        {
            this.dataSource = dataSource;
            this.password = password;
        }
        #endregion
        /// <summary>
        /// The defaults give an empty data source, no password and version 3 for instances made
        /// with the parameterless constructor.
        /// </summary>
        protected string dataSource = "";
        protected string password = "";
        protected int version = 3;

        #region IConnectionInformation
        [IncludeInMemento]
        public ConnectionType ConnectionType
        {
            get { return ConnectionType.Native; }
        }

        [IncludeInMemento]
        public virtual WorkspaceTypeDatabase WorkspaceTypeDatabase
        {
            get { return WorkspaceTypeDatabase.SQLite; }
        }

        [IncludeInMemento]
        public virtual string ProviderName
        {
            get { return "System.Data.SQLite"; }
        }

        /// <summary>
        /// Rebuilt on every read, so it always reflects the current field values.
        /// </summary>
        [IncludeInMemento]
        public virtual string ConnectionString
        {
            get
            {
                DbConnectionStringBuilder connectionStringBuilder = new SQLiteConnectionStringBuilder();
                connectionStringBuilder.Add("Data Source", dataSource);
                connectionStringBuilder.Add("Version", version);
                // An empty password leaves the Password key out of the string altogether.
                if (password != "")
                {
                    connectionStringBuilder.Add("Password", password);
                }
                return connectionStringBuilder.ConnectionString;
            }
        }

        [IncludeInMemento]
        public object ConnectionObject
        {
            get { return null; }
        }

        #endregion

        public IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable)
        {
            return MementoFactoryConnectionInformation.CreateConnectionInformation(this, metaInformationLookUpTable);
        }

        public void SetMemento(IMemento memento)
        {
            // Always throws, so a memento of this class can be created but never restored onto an
            // instance.
            throw new NotSupportedException();
        }
    }
}
