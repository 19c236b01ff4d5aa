using GARDETOR.Common.Database.MetaQuery;

namespace GARDETOR.Common.Database.Schema
{
    /// <summary>
    /// Interface representing an <see cref="IColumnIdentifierFactory"/>. Factories of this type produces instances of <see cref="IColumnIdentifier"/>.
    /// </summary>
    public interface IColumnIdentifierFactory
    {
        #region Methods

        /// <summary>
        /// Creates a new instance of <see cref="IColumnIdentifier"/>.
        /// </summary>
        /// <param name="columnName">
        /// Name of the column.
        /// </param>
        /// <returns>
        /// The new instance of <see cref="IColumnIdentifier"/>.
        /// </returns>
        IColumnIdentifier Create(string columnName);

        /// <summary>
        /// Creates a new instance of <see cref="IColumnIdentifier"/>.
        /// </summary>
        /// <param name="columnName">
        /// Name of the column.
        /// </param>
        /// <param name="tableName">
        /// Name of the table.
        /// </param>
        /// <returns>
        /// The new instance of <see cref="IColumnIdentifier"/>.
        /// </returns>
        IColumnIdentifier Create(string columnName, string tableName);

        /// <summary>
        /// Creates a new instance of <see cref="IColumnIdentifier"/>.
        /// </summary>
        /// <param name="columnName">
        /// Name of the column.
        /// </param>
        /// <param name="tableName">
        /// Name of the table.
        /// </param>
        /// <param name="namespaceName">
        /// Name of the namespace.
        /// </param>
        /// <returns>
        /// The new instance of <see cref="IColumnIdentifier"/>.
        /// </returns>
        IColumnIdentifier Create(string columnName, string tableName, string namespaceName);

        /// <summary>
        /// Creates a new instance of the <see cref="IColumnIdentifier"/> based on the specified table schema.
        /// </summary>
        /// <param name="columnName">
        /// Name of the column.
        /// </param>
        /// <param name="tableSchema">
        /// The table schema the column is part of.
        /// </param>
        /// <returns>
        /// The new instance of <see cref="IColumnIdentifier"/>.
        /// </returns>
        IColumnIdentifier Create(string columnName, ITableSchema tableSchema);

        /// <summary>
        /// Creates a new instance of the <see cref="IColumnIdentifier"/> based on a <see cref="IParticleColumn"/>.
        /// </summary>
        /// <param name="particleColumn">
        /// The particle column to create a column identifier from.
        /// </param>
        /// <returns>
        /// The new instance of <see cref="IColumnIdentifier"/>.
        /// </returns>
        IColumnIdentifier Create(IParticleColumn particleColumn);

        /// <summary>
        /// Returns a value indicating whether the specified <see cref="IColumnIdentifier"/> is empty.
        /// </summary>
        /// <param name="columnIdentifier">
        /// The column identifier to test for.
        /// </param>
        /// <returns>
        /// A value indicating whether the specified column identifier is empty.
        /// </returns>
        bool IsEmpty(IColumnIdentifier columnIdentifier);

        #endregion Methods

        #region Properties

        /// <summary>
        /// Gets a <see cref="IColumnIdentifier"/> that represents an empty column identifier.
        /// </summary>
        /// <value>
        /// The empty column identifier.
        /// </value>
        IColumnIdentifier Empty { get; }

        #endregion Properties
    }
}
