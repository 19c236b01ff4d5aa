using System.Collections;

namespace GARDETOR.Common.Database.Schema
{
    /// <summary>
    /// Interface representing a <see cref="ITableSchemaEdit"/>. The <see cref="ITableSchemaEdit"/> supports table schema edit functionality.
    /// </summary>
    public interface ITableSchemaEdit
    {
        #region Properties

        /// <summary>
        /// Gets a value indicating whether this instance is in bulk mode.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is in bulk mode; otherwise, <c>false</c>.
        /// </value>
        bool BulkModeActive { get; }

        /// <summary>
        /// Sets the primary key.
        /// </summary>
        /// <value>
        /// The primary key.
        /// </value>
        IColumnSchema[] PrimaryKey { set; }

        /// <summary>
        /// Gets a value indicating whether schema editing is currently allowed.
        /// </summary>
        /// <value>
        /// <c>true</c> if schema editable; otherwise, <c>false</c>.
        /// </value>
        bool SchemaEditable { get; }

        /// <summary>
        /// Gets a value indicating whether the schemna is editable.
        /// </summary>
        /// <value>
        /// <c>true</c> if schema editing is supported; otherwise, <c>false</c>.
        /// </value>
        bool SchemaEditSupported { get; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Starts the bulk mode.
        /// </summary>
        void BulkModeStart();

        /// <summary>
        /// Stops the bulk mode.
        /// </summary>
        void BulkModeStop();

        /// <summary>
        /// Adds a new validation rule.
        /// </summary>
        /// <param name="validationRuleTable">
        /// The validation rule to add.
        /// </param>
        void AddValidationRule(Data.Validation.IValidationRuleTable validationRuleTable);

        /// <summary>
        /// Gets the validation rules.
        /// </summary>
        /// <value>
        /// The validation rules.
        /// </value>
        IList ValidationRules { get; }

        #endregion Methods
    }
}
