using System.Collections;

using GARDETOR.Common.Core.Data.Validation;
using GARDETOR.Common.Database.Data.Validation;

namespace GARDETOR.Common.Database.Schema
{
    /// <summary>
    /// Interface representing a <see cref="IColumnSchemaCollectionEdit"/>. This interface provides methods for editing a <see cref="IColumnSchemaCollection"/>.
    /// </summary>
    public interface IColumnSchemaCollectionEdit : IEnumerable
    {
        #region Methods

        /// <summary>
        /// Adds the given column schema.
        /// </summary>
        /// <param name="columnSchema">
        /// The <see cref="IColumnSchema"/> to add.
        /// </param>
        void AddColumn(IColumnSchema columnSchema);

        /// <summary>
        /// Deletes the column with the given column identifier.
        /// </summary>
        /// <param name="column">
        /// The column identifier of the column schema to delete.
        /// </param>
        void DeleteColumn(IColumnIdentifier column);

        /// <summary>
        /// Inserts the given <see cref="IColumnSchema"/> at a specified position in the <see cref="IColumnSchemaCollection"/>.
        /// </summary>
        /// <param name="columnSchema">
        /// The column schema to insert.
        /// </param>
        /// <param name="ordinalPosition">
        /// The position to insert the column schema at.
        /// </param>
        void InsertColumn(IColumnSchema columnSchema, int ordinalPosition);

        /// <summary>
        /// Moves the given column schema to the specified position.
        /// </summary>
        /// <param name="columnSchema">
        /// The column schema to move.
        /// </param>
        /// <param name="ordinalPosition">
        /// The position where the column schema will be moved to.
        /// </param>
        void MoveColumn(IColumnSchema columnSchema, int ordinalPosition);

        /// <summary>
        /// Adds the specified validation rule row.
        /// </summary>
        /// <param name="validationRuleRow">
        /// The <see cref="IValidationRuleRow"/> to add.
        /// </param>
        void AddValidationRule(IValidationRuleRow validationRuleRow);

        /// <summary>
        /// The validation rules for this instance.
        /// </summary>
        IList ValidationRules { get; }

        #endregion Methods
    }
}
