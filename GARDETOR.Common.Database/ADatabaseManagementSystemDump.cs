/*
 * Holds a snapshot of a database management system as a memento, built from a live system or from
 * a property set. Only the database names are held. Reading or setting the basic frame, creating a
 * database, opening one by name and reading its schema all throw NotSupportedException, so a
 * snapshot can list databases but cannot act on them.
 */
using System;
using System.Collections.Generic;
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Database.ConnectionInformation;
using GARDETOR.Common.Database.Schema;

namespace GARDETOR.Common.Database
{
    public abstract class ADatabaseManagementSystemDump : AMemento, IDatabaseManagementSystem
    {
        public ADatabaseManagementSystemDump(IDatabaseManagementSystem toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
            : base(toDump, metaInformationLookUpTable)
        { }

        public ADatabaseManagementSystemDump(IPropertySet propertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
            : base(propertySetRepresentation, metaInformationLookUpTable)
        { }

        #region properties
        #region IDatabaseManagementSystem members
        public IBasicFrame BasicFrame
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        public IEnumerable<string> DatabaseNames { get; set; }
        #endregion
        #endregion

        #region methods
        #region IDatabaseManagementSystem members
        public IDatabase CreateDatabase(IConnectionInformation connectionInformation) => throw new NotSupportedException();

        public IDatabase GetDatabase(string databaseName) => throw new NotSupportedException();

        public IDatabaseSchema GetDatabaseSchema(string databaseName) => throw new NotSupportedException();
        #endregion
        #endregion
    }
}
