using System.Collections.Generic;

using GARDETOR.Common.Database.ConnectionInformation;

namespace GARDETOR.Common.Database.Schema
{
    /// <summary>
    /// An <see cref="IDatabaseSchema"/> describes the structure of a database by it's data tables and data table views.
    /// </summary>
    public interface IDatabaseSchema
    {
        #region Properties

        /// <summary>
        /// Gets the connection information.
        /// </summary>
        /// <value>
        /// The connection information.
        /// </value>
        IConnectionInformation ConnectionInformation { get; }

        /// <summary>
        /// Gets the name of the database.
        /// </summary>
        /// <value>
        /// The name of the database.
        /// </value>
        string Name { get; }

        /// <summary>
        /// Gets the names of the data tables in the database.
        /// </summary>
        /// <value>
        /// The names of the data tables in the database.
        /// </value>
        IList<string> DataTableNames { get; }

        /// <summary>
        /// Gets the names of the data table views in the database.
        /// </summary>
        /// <value>
        /// The names of the data table views in the database.
        /// </value>
        IList<string> DataTableViewNames { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Returns a value indicating whether the <see cref="IDatabaseSchema"/> contains a schema for the specified data table name.
        /// </summary>
        /// <param name="dataTableName">The name of the data table to test for.</param>
        /// <returns>A value indicating whether the <see cref="IDatabaseSchema"/> contains a schema for the specified data table name.</returns>
        bool ContainsDataTable(string dataTableName);

        /// <summary>
        /// Returns a value indicating whether the <see cref="IDatabaseSchema"/> contains a schema for the specified data table view name.
        /// </summary>
        /// <param name="dataTableViewName">The name of the data table view to test for.</param>
        /// <returns>A value indicating whether the <see cref="IDatabaseSchema"/> contains a schema for the specified data table view name.</returns>
        bool ContainsDataTableView(string dataTableViewName);

        /// <summary>
        /// Gets the <see cref="ITableSchema"/> that describes the structure of the data table with the specified name.
        /// </summary>
        /// <param name="dataTableName">The name of the data table to get the schema of.</param>
        /// <returns>The <see cref="ITableSchema"/> that describes the structure of the data table with the specified name.</returns>
        ITableSchema GetDataTableSchema(string dataTableName);

        #endregion
    }
}
