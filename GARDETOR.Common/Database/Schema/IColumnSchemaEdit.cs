using System.Collections.Generic;

using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Data.Validation;
using GARDETOR.Common.Core.Security;

namespace GARDETOR.Common.Database.Schema
{
    /// <summary>
    /// Interace represtenting an <see cref="IColumnSchemaEdit"/>. The <see cref="IColumnSchemaEdit"/> supports editing of an <see cref="IColumnSchema"/>.
    /// </summary>
    public interface IColumnSchemaEdit
    {
        #region Properties

        /// <summary>
        /// Gets or sets the numeric precision.
        /// </summary>
        /// <value>
        /// The numeric precision.
        /// </value>
        int NumericPrecision { set; }

        /// <summary>
        /// Gets or sets the scale precision.
        /// </summary>
        /// <value>
        /// The scale precision.
        /// </value>
        int ScalePrecision { set; }

        /// <summary>
        /// Gets the validation rules.
        /// </summary>
        /// <value>
        /// The validation rules.
        /// </value>
        IList<IValidationRule> ValidationRules { get; }

        /// <summary>
        /// Gets or sets the value security access.
        /// </summary>
        /// <value>
        /// The value security access.
        /// </value>
        IColumnSchemaValueSecurityAccess ValueSecurityAccess { get; set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Adds the specified validation rule.
        /// </summary>
        /// <param name="validationRule">
        /// The <see cref="IValidationRule"/> to add.
        /// </param>
        void AddValidationRule(IValidationRule validationRule);

        #endregion Methods
    }
}
