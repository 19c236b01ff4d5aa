using System.Collections;

using GARDETOR.Common.Database.Data;

namespace GARDETOR.Common.Database.Schema
{
    /// <summary>
    /// Interface representing a <see cref="ITableSchemaFactory"/>. Factories of this type are able to produce instances of <see cref="ITableSchema"/>.
    /// </summary>
    public interface ITableSchemaFactory
    {
        #region Methods

        /// <summary>
        /// Creates a new instance of <see cref="ITableSchema"/>, based on the specified workspace type database, namespace name, table name, column schemas and primary key.
        /// </summary>
        /// <param name="workspaceTypeDatabase">
        /// The workspace type database.
        /// </param>
        /// <param name="namespaceName">
        /// Name of the namespace.
        /// </param>
        /// <param name="tableName">
        /// Name of the table.
        /// </param>
        /// <param name="columnSchemas">
        /// The column schemas.
        /// </param>
        /// <param name="primaryKey">
        /// The primary key.
        /// </param>
        /// <returns>
        /// The new instance of the <see cref="ITableSchema"/>.
        /// </returns>
        ITableSchema Create(WorkspaceTypeDatabase workspaceTypeDatabase, string namespaceName, string tableName, IEnumerable columnSchemas, IColumnSchema[] primaryKey);

        /// <summary>
        /// Creates the serializable version of the table schema, based on the specified table schema.
        /// </summary>
        /// <param name="tableSchema">
        /// The table schema to create the serializable version of.
        /// </param>
        /// <returns>
        /// The new instance of the <see cref="ITableSchema"/>.
        /// </returns>
        ITableSchema CreateSerializable(ITableSchema tableSchema);

        #endregion Methods
    }
}
