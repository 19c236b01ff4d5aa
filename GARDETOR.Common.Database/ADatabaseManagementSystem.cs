/*
 * Serves as the base for a database management system. It holds a shared basic frame and builds
 * generic databases from connection information through the adapter factory registered on
 * Global.Database. Creating a memento is delegated to MementoFactoryDatabase, and restoring from
 * one throws NotSupportedException.
 */
using System;
using System.Collections.Generic;
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Database.Adapter;
using GARDETOR.Common.Database.ConnectionInformation;
using GARDETOR.Common.Database.Schema;

namespace GARDETOR.Common.Database
{
    public abstract class ADatabaseManagementSystem : IDatabaseManagementSystem
    {
        #region fields
        /// <summary>
        /// Filled only by the getter's lazy creation; the setter never assigns it.
        /// </summary>
        private IBasicFrame _basicFrame;
        #endregion

        #region constructors
        #region constructor for use by Basic subclasses      
        /// <summary>
        /// [for use by Basic subclasses only]
        /// </summary>
        public ADatabaseManagementSystem(
            // Constructor-injected. 
            IBasicFrame bf)
        { BasicFrame = bf; }
        #endregion


        #endregion

        #region factory methods
        // use by subclasses to create instances of IDatabase
        protected IDatabase GetDatabase(IConnectionInformation connectionInformation)
        {
            // The factory picks an adapter for the given connection information, and
            // DatabaseGeneric wraps it with the same basic frame. This requires
            // Global.Database.Adapter to have been set.
            IDatabaseAdapter a = Global.Database.Adapter.DatabaseAdapterFactory.Create(BasicFrame, connectionInformation);
            return new DatabaseGeneric(BasicFrame, a);
        }
        #endregion

        #region properties
        #region IBasic members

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
                // Setting does not replace the stored frame. The getter runs first, creating a
                // frame on first use, and the new value is passed to UpdateClass on that frame.
                // The constructor's assignment takes this same path.
                BasicFrame.UpdateClass(value);
            }
        }
        #endregion
        #endregion

        #region methods
        #region methods defined by IDatabaseManagementSystem
        public abstract IEnumerable<string> DatabaseNames { get; }
        public abstract IDatabase CreateDatabase(IConnectionInformation connectionInformation);
        public abstract IDatabase GetDatabase(string databaseName);
        public abstract IDatabaseSchema GetDatabaseSchema(string databaseName);
        #endregion

        #region IMementoOriginator members
        public IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable)
        {
            return MementoFactoryDatabase.CreateDatabaseManagementSystem(this,
                metaInformationLookUpTable);
        }

        public void SetMemento(IMemento memento)
        {
            throw new NotSupportedException();
        }
        #endregion
        #endregion
    }
}
