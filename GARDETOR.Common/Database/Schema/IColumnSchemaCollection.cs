using System.Collections;

namespace GARDETOR.Common.Database.Schema
{
    /// <summary>
    /// Interface representing a <see cref="IColumnSchemaCollection"/>. The interface provides information regarding the columns of a table schema and their respective ordinal positions in the collection.
    /// </summary>
    public interface IColumnSchemaCollection : IEnumerable
    {
        #region Methods

        /// <summary>
        /// Returns the <see cref="IColumnSchema"/> at the specified column index.
        /// </summary>
        /// <param name="column">
        /// The <see cref="IColumnIdentifier"/> of the column to look for.
        /// </param>
        /// <returns>
        /// The column at the index in the collection.
        /// </returns>
        IColumnSchema this[IColumnIdentifier column] { get; }

        /// <summary>
        /// Returns the <see cref="IColumnSchema"/> at the specified column index.
        /// </summary>
        /// <param name="columnIndex">
        /// The index of the column to look for.
        /// </param>
        /// <returns>
        /// The column at the index in the collection.
        /// </returns>
        IColumnSchema this[int columnIndex] { get; }

        /// <summary>
        /// Returns a value indicating whether the collection contains the given column identifier.
        /// </summary>
        /// <param name="column">
        /// The column identifier to look for.
        /// </param>
        /// <returns>
        /// A value indicating whether the collection contains the given column identifier.
        /// </returns>
        bool Contains(IColumnIdentifier column);

        /// <summary>
        /// Returns a value indicating whether the specified <see cref="IColumnSchemaCollection"/> equals this instance. 
        /// </summary>
        /// <param name="columnSchemaCollection">
        /// The column schema collection.
        /// </param>
        /// <returns>
        /// A value indicating whether the specified <see cref="IColumnSchemaCollection"/> equals this instance.
        /// </returns>
        bool Equals(IColumnSchemaCollection columnSchemaCollection);

        /// <summary>
        /// Returns the index of the column identifier.
        /// </summary>
        /// <param name="column">The column identifier to look for.</param>
        /// <returns>The index of the column identifier.</returns>
        int IndexOf(IColumnIdentifier column);

        #endregion Methods

        #region Properties

        /// <summary>
        /// Gets the number of columns in the collection.
        /// </summary>
        /// <value>
        /// The number of columns in the collection.
        /// </value>
        int Count { get; }

        /// <summary>
        /// Gets the table schema.
        /// </summary>
        /// <value>
        /// The table schema.
        /// </value>
        ITableSchema TableSchema { get; }

        #endregion Properties
    }
}
