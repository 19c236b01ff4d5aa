/*
 * Snapshot of a database schema as a memento. The connection information, name, and the names of
 * tables and table views are stored as plain settable properties, and containment checks search
 * the stored name lists. Retrieving an actual table schema is not supported.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using GARDETOR.Common.Database.ConnectionInformation;
using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Database.Schema
{
    public class ADatabaseSchemaDump : AMemento, IDatabaseSchema
    {
        /// <summary>
        /// A public static field rather than a constant, so its value can be reassigned at run
        /// time.
        /// </summary>
        public static string DatabaseSchemaTypePropertyName = "DatabaseSchemaType";

        protected ADatabaseSchemaDump(IDatabaseSchema toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
            : base(toDump, metaInformationLookUpTable)
        {
            // NOP
        }

        protected ADatabaseSchemaDump(IPropertySet propertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
            : base(propertySetRepresentation, metaInformationLookUpTable)
        {
            // NOP
        }

        public IConnectionInformation ConnectionInformation 
        {
            get;
            set;
        }

        public IList<string> DataTableNames
        {
            get;
            set;
        }

        public IList<string> DataTableViewNames 
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// Searches DataTableNames by exact string match; a null list throws
        /// NullReferenceException. ContainsDataTableView does the same on DataTableViewNames.
        /// </summary>
        public bool ContainsDataTable(string dataTableName)
        {
            return this.DataTableNames.Contains(dataTableName);
        }

        public bool ContainsDataTableView(string dataTableViewName)
        {
            return this.DataTableViewNames.Contains(dataTableViewName);
        }

        /// <summary>
        /// The dump holds only table names, not table schemas.
        /// </summary>
        public ITableSchema GetDataTableSchema(string dataTableName)
        {
            throw new NotSupportedException();
        }
    }
}
