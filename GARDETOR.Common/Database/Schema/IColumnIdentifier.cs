namespace GARDETOR.Common.Database.Schema
{
    /// <summary>
    /// Interface representing an <see cref="IColumnIdentifier"/>. A column identifier identifies a column by its column name, table name and namespace name.
    /// </summary>
    public interface IColumnIdentifier
    {
        #region Properties

        /// <summary>
        /// Gets the name of the column.
        /// </summary>
        /// <value>
        /// The name of the column.
        /// </value>
        string ColumnName { get; }

        /// <summary>
        /// Gets the name of the table.
        /// </summary>
        /// <value>
        /// The name of the table.
        /// </value>
        string TableName { get; }

        /// <summary>
        /// Gets the name of the namespace.
        /// </summary>
        /// <value>
        /// The name of the namespace.
        /// </value>
        string NamespaceName { get; }

        #endregion Properties
    }
}
