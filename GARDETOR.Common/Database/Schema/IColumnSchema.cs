using System;

using GARDETOR.Common.Core.Data.Validation;
using GARDETOR.Common.Core.Security;

namespace GARDETOR.Common.Database.Schema
{
    /// <summary>
    /// Interface declaring a column schema. A <see cref="IColumnSchema"/> gives information regarding a column in some data table.
    /// </summary>
    public interface IColumnSchema
    {
        #region Properties

        /// <summary>
        /// Gets the column identifier.
        /// </summary>
        /// <value>
        /// The column identifier.
        /// </value>
        IColumnIdentifier ColumnIdentifier { get; }

        /// <summary>
        /// Gets the name of the column alias.
        /// </summary>
        /// <value>
        /// The name of the column alias.
        /// </value>
        string ColumnAlias { get; }

        /// <summary>
        /// Gets the column constraints (IColumnConstraint) that restrict the values of the column.
        /// </summary>
        /// <value>
        /// The column constraints.
        /// </value>
        System.Collections.IList ColumnConstraints { get; }

        /// <summary>
        /// Gets the length of the string maximum.
        /// </summary>
        /// <value>
        /// The length of the string maximum.
        /// </value>
        int CharMaxLength { get; }

        /// <summary>
        /// Gets the value security access for this instance.
        /// </summary>
        /// <value>
        /// The value security access.
        /// </value>
        IColumnSchemaValueSecurityAccess ValueSecurityAccess { get; }

        /// <summary>
        /// Gets the type of the data that the column is able to hold.
        /// </summary>
        /// <value>
        /// The type of the data.
        /// </value>
        Type DataType { get; }

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        string Description { get; }

        /// <summary>
        /// Gets the foreign key source.
        /// </summary>
        /// <value>
        /// The foreign key source.
        /// </value>
        IColumnIdentifier ForeignKeySource { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is a foreign key column.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is foreign key column; otherwise, <c>false</c>.
        /// </value>
        bool IsForeignKeyColumn { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is nullable.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is nullable; otherwise, <c>false</c>.
        /// </value>
        bool IsNullable { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is read only.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is read only; otherwise, <c>false</c>.
        /// </value>
        bool IsReadOnly { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is a system column.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is system column; otherwise, <c>false</c>.
        /// </value>
        bool IsSystemColumn { get; }

        /// <summary>
        /// Gets the null value.
        /// </summary>
        /// <value>
        /// The null value.
        /// </value>
        object NullValue { get; }

        /// <summary>
        /// Gets the numeric precision.
        /// </summary>
        /// <value>
        /// The numeric precision.
        /// </value>
        int NumericPrecision { get; }

        /// <summary>
        /// Gets the ordinal position.
        /// </summary>
        /// <value>
        /// The ordinal position.
        /// </value>
        int OrdinalPosition { get; }

        /// <summary>
        /// Gets the scale precision.
        /// </summary>
        /// <value>
        /// The scale precision.
        /// </value>
        int ScalePrecision { get; }

        /// <summary>
        /// Gets the table schema.
        /// </summary>
        /// <value>
        /// The table schema.
        /// </value>
        ITableSchema TableSchema { get; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Returns a value indicating whether the specified column schema equals this instance.
        /// </summary>
        /// <param name="columnSchema">
        /// The column schema to test for.
        /// </param>
        /// <returns>
        /// A value indicating whether the specified column schema equals this instance.
        /// </returns>
        bool Equals(IColumnSchema columnSchema);

        #endregion Methods
    }
}
