using System.Collections.Generic;

using GARDETOR.Common.Core;
using GARDETOR.Common.Database.Data;

namespace GARDETOR.Common.Database.Schema
{
    /// <summary>
    /// Interface defining a table schema. A <see cref="ITableSchema"/> provides information regarding the structure of a specific data table.
    /// </summary>
    public interface ITableSchema : IBasic
    {
        #region Methods

        /// <summary>
        /// Returns a value indicating whether the given column identifier is contained in this instance.
        /// </summary>
        /// <param name="column">
        /// The column identifier.
        /// </param>
        /// <returns>
        /// A value indicating whether the given column identifier is contained in this instance.
        /// </returns>
        bool Contains(IColumnIdentifier column);

        /// <summary>
        /// Returns the column schema with the given ordinal position.
        /// </summary>
        /// <param name="ordinalPosition">
        /// The ordinal position of the column.
        /// </param>
        /// <returns>
        /// The <see cref="IColumnSchema"/> with the given ordinal position.
        /// </returns>
        IColumnSchema this[int ordinalPosition] { get; }

        /// <summary>
        /// Returns the column schema with the given <see cref="IColumnIdentifier"/>.
        /// </summary>
        /// <param name="column">The column identifier to look for.</param>
        /// <returns>
        /// The column schema with the given column identifier.
        /// </returns>
        IColumnSchema this[IColumnIdentifier column] { get; }

        /// <summary>
        /// Returns a value indicating whether the column with the given identifier is part of the primary key.
        /// </summary>
        /// <param name="columnIdentifier">
        /// The column identifier of the column to look for.
        /// </param>
        /// <returns>
        /// A value indicating whether the column with the given identifier is part of the primary key.
        /// </returns>
        bool IsPartOfPrimaryKey(IColumnIdentifier columnIdentifier);

        #endregion Methods

        #region Properties

        /// <summary>
        /// Gets or sets the alias columns of a row.
        /// </summary>
        /// <value>
        /// The alias columns of a row.
        /// </value>
        IColumnSchema[] RowAliasColumns { get; set; }

        /// <summary>
        /// Gets the namespace name.
        /// </summary>
        /// <value>
        /// The namespace name.
        /// </value>
        string NamespaceName { get; }

        /// <summary>
        /// Gets the name of the table.
        /// </summary>
        /// <value>
        /// The name of the table.
        /// </value>
        string TableName { get; }

        /// <summary>
        /// Gets the column schemas.
        /// </summary>
        /// <value>
        /// The column schemas.
        /// </value>
        IColumnSchemaCollection Columns { get; }

        /// <summary>
        /// Gets the primary key.
        /// </summary>
        /// <value>
        /// The primary key.
        /// </value>
        IColumnSchema[] PrimaryKey { get; }

        /// <summary>
        /// Gets the foreign key columns.
        /// </summary>
        /// <value>
        /// The foreign key columns.
        /// </value>
        IList<IColumnSchema> ForeignKeyColumns { get; }

        /// <summary>
        /// Gets the column schema creator.
        /// </summary>
        /// <value>
        /// The column schema creator.
        /// </value>
        IColumnSchema ColumnSchemaCreator { get; }

        /// <summary>
        /// Gets the column schema creation time.
        /// </summary>
        /// <value>
        /// The column schema creation time.
        /// </value>
        IColumnSchema ColumnSchemaCreationTime { get; }

        /// <summary>
        /// Gets the column schema editor.
        /// </summary>
        /// <value>
        /// The column schema editor.
        /// </value>
        IColumnSchema ColumnSchemaEditor { get; }

        /// <summary>
        /// Gets the column schema edit time.
        /// </summary>
        /// <value>
        /// The column schema edit time.
        /// </value>
        IColumnSchema ColumnSchemaEditTime { get; }

        #endregion Properties
    }
}
