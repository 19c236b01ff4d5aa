using System;
using System.Collections.Generic;

using GARDETOR.Common.Core.Data.Validation;
using GARDETOR.Common.Core.Security;

namespace GARDETOR.Common.Database.Schema
{
    /// <summary>
    /// Interface representing an <see cref="IColumnSchemaFactory"/>. Factories of this type produces instances of <see cref="IColumnSchema"/>.
    /// </summary>
    public interface IColumnSchemaFactory
    {
        #region Methods

        /// <summary>
        /// Creates a new instance of the <see cref="IColumnSchema"/>.
        /// </summary>
        /// <param name="columnName">
        /// Name of the column.
        /// </param>
        /// <param name="aliasName">
        /// Name of the alias.
        /// </param>
        /// <param name="dataType">
        /// Type of the data.
        /// </param>
        /// <param name="description">
        /// The description.
        /// </param>
        /// <param name="isNullable">
        /// if set to <c>true</c> [is nullable].
        /// </param>
        /// <param name="nullValue">
        /// The null value.
        /// </param>
        /// <param name="numericPrecision">
        /// The numeric precision.
        /// </param>
        /// <param name="scalePrecision">
        /// The scale precision.
        /// </param>
        /// <param name="isReadOnly">
        /// if set to <c>true</c> [is read only].
        /// </param>
        /// <param name="charMaxLength">
        /// Maximum length of the char.
        /// </param>
        /// <param name="isSystemColumn">
        /// if set to <c>true</c> [is system column].
        /// </param>
        /// <param name="columnValidationRules">
        /// The column validation rules.
        /// </param>
        /// <returns>
        /// The new instance of the <see cref="IColumnSchema"/>.
        /// </returns>
        IColumnSchema Create(string columnName, string aliasName, Type dataType, string description, bool isNullable, object nullValue, int numericPrecision, int scalePrecision, bool isReadOnly, int charMaxLength, bool isSystemColumn, IList<IValidationRule> columnValidationRules);

        /// <summary>
        /// Creates a new instance of <see cref="IColumnSchema"/>.
        /// </summary>
        /// <param name="columnName">
        /// Name of the column.
        /// </param>
        /// <param name="dataType">
        /// Type of the data.
        /// </param>
        /// <returns>
        /// The new instance of the <see cref="IColumnSchema"/>.
        /// </returns>
        IColumnSchema Create(string columnName, Type dataType);

        /// <summary>
        /// Creates a new instance of <see cref="IColumnSchema"/> based on an existing <see cref="IColumnSchema"/> and information in this.
        /// </summary>
        /// <param name="columnSchema">
        /// The base column schema.
        /// </param>
        /// <returns>
        /// The new instance of the <see cref="IColumnSchema"/>.
        /// </returns>
        IColumnSchema CreateSerializable(IColumnSchema columnSchema);

        #endregion Methods
    }
}
