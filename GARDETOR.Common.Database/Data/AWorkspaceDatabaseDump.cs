using System;
using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Database.Data
{
    /// <summary>
    /// Abstract base class for the IWorkspaceDatabaseDump implementations.
    /// </summary>
    public abstract class AWorkspaceDatabaseDump : AWorkspaceDump, IWorkspaceDatabase
    {
        #region Construction

        /// <summary>
        /// Default constructor
        /// </summary>
        public AWorkspaceDatabaseDump(IWorkspaceDatabase toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable) : base(toDump, metaInformationLookUpTable)
        {
        }

        /// <summary>
        /// Factory constructor
        /// </summary>
        public AWorkspaceDatabaseDump(IPropertySet propertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable) : base(propertySetRepresentation, metaInformationLookUpTable)
        {
            
        }
        #endregion //Construction

        #region Methods

        /// <summary>
        /// Creates a new IDataTable file using the specified table schema.
        /// </summary>
        /// <param name="tableSchema">The table schema to create a table from.</param>
        /// <returns>Returns the data tabel created.</returns>
        public IDataTable CreateTable(GARDETOR.Common.Database.Schema.ITableSchema tableSchema)
        {
            // Creating tables through this workspace dump always throws, whatever schema is
            // passed.
            throw new System.NotSupportedException();
        }


        #endregion //Methods

        #region Properties

        /// <summary>
        /// Gets the workspace type. 
        /// </summary>
        public WorkspaceTypeDatabase WorkspaceTypeDatabase { get; set; }
        #endregion //Properties
    }
}
