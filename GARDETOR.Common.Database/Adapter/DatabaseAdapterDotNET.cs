/*
 * An adapter for the DotNET workspace type that holds a frame, connection information and a query
 * factory, but whose database operations are not implemented. Every transaction, connection, query
 * and schema member throws NotImplementedException, including both accessors of
 * CloseConnectionAfterEachDatabaseAccess. ConnectionInformation is the only member that returns
 * data. Construction fails with an AuthorizationException unless the default authorization manager
 * is initialized. The BasicFrame property creates its frame lazily, and both the constructor and
 * the setter merge an incoming frame into that instance rather than replacing it.
 */
using System;
using System.Collections.Generic;
using GARDETOR.Common.Database;
using GARDETOR.Common.Database.Data;
using GARDETOR.Common.Database.ConnectionInformation;
using GARDETOR.Common.Database.Query;
using GARDETOR.Common.Database.Schema;
using GARDETOR.Common.Database.MetaQuery;
using GARDETOR.Common.Core;


namespace GARDETOR.Common.Database.Adapter
{
    internal class DatabaseAdapterDotNET : IBasic, IDatabaseAdapter
    {
        /// <summary>
        /// Assigned once in the constructor and only read back through ConnectionInformation.
        /// </summary>
        private IConnectionInformation connectionInformation;
        /// <summary>
        /// Stored from the constructor but not read by any member of this adapter.
        /// </summary>
        private IQueryFactory queryFactory;
        /// <summary>
        /// Backing field for BasicFrame; it stays null until the getter first runs.
        /// </summary>
        private IBasicFrame _basicFrame;

        public IBasicFrame BasicFrame
        {
            get
            {
                // Lazy creation means every caller, including the setter and the constructor,
                // shares the same frame instance once it exists.
                if (_basicFrame == null)
                {
                    _basicFrame = Global.Core.BasicFrameFactory.Create();
                }

                return _basicFrame;
            }

            set
            {
                // Going through the getter forces the frame to exist, and UpdateClass copies the
                // given value into it, so the field never points at the value itself.
                BasicFrame.UpdateClass(value);
            }
        }
       
        #region Constructor
        /// <summary>
        /// The authorization check runs before any field is set, so a failed check leaves no
        /// partially built adapter.
        /// </summary>
        public DatabaseAdapterDotNET(IBasicFrame bf, IConnectionInformation ci, IQueryFactory queryFactory)
        {
            //Initialize
            if (!Global.Core.AuthorizationManagerDefault.Initialized)
            {

                // Raised whenever Global.Core.AuthorizationManagerDefault.Initialized is false.
                throw new Common.Core.Licensing.AuthorizationException();
            }

            // Uses the property rather than the field so that a frame is created first and then
            // updated from bf.
            BasicFrame.UpdateClass(bf);

            //Set Query factory
            this.queryFactory = queryFactory;

            //Set connection Information
            connectionInformation = ci;
        }
        #endregion

        #region Properties
        public IConnectionInformation ConnectionInformation
        {
            // Returns the constructor's argument unchanged; null here if null was passed in.
            get { return connectionInformation; }
        }
        #endregion

        #region Connection
        /// <summary>
        /// Transactions and connection control are not available on this adapter; callers must not
        /// rely on them for the DotNET workspace type.
        /// </summary>
        public void BeginTransaction()
        {
            throw new NotImplementedException();
        }

        public void CommitTransaction()
        {
            throw new NotImplementedException();
        }

        public void RollbackTransaction()
        {
            throw new NotImplementedException();
        }

        public void CloseConnection()
        {
            throw new NotImplementedException();
        }

        public bool CloseConnectionAfterEachDatabaseAccess
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }
        #endregion

        #region Query
        /// <summary>
        /// Both Execute overloads and both ExecuteNonQuery overloads throw, so this adapter cannot
        /// run a query in either string or IMetaQuery form.
        /// </summary>
        public object Execute(string query)
        {
            throw new NotImplementedException();
        }

        public object Execute(IMetaQuery query)
        {
            throw new NotImplementedException();
        }

        public int ExecuteNonQuery(string statement)
        {
            throw new NotImplementedException();
        }

        public int ExecuteNonQuery(IMetaQuery statement)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region Schema
        /// <summary>
        /// Throws before the out parameter is assigned, so a caller never receives a primaryKey
        /// value from this adapter.
        /// </summary>
        public List<IColumnSchema> GetColumnSchemas(string tableNameIncludingNamespace, out IColumnSchema[] primaryKey)
        {
            throw new NotImplementedException();
        }

        public string GetDatabaseName()
        {
            throw new NotImplementedException();
        }

        public IDatabaseSchema GetDatabaseSchema()
        {
            throw new NotImplementedException();
        }

        public IList<string> GetDataTableNames(string nameSpace)
        {
            throw new NotImplementedException();
        }

        public IList<string> GetDataTableViewNames(string nameSpace)
        {
            throw new NotImplementedException();
        }

        public ITableSchema GetDataTableSchema(string tableNameIncludingNamespace)
        {
            throw new NotImplementedException();
        }

        public IColumnSchema GetColumnSchemaFromColumnSchemaTableRow(object columnSchemaTableRow)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Writing a data table back is not supported on this adapter either.
        /// </summary>
        public int UpdateTable(object dataTable)
        {
            throw new NotImplementedException();
        }

        public Dictionary<IColumnIdentifier, IColumnIdentifier> GetForeignKeyColumnIdentifiers(string tableName)
        {
            throw new NotImplementedException();
        }

        public IParticleTableName GetParticleTableName(string tableName)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
