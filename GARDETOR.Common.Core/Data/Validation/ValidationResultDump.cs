using System;
using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Core.Data.Validation
{
    /// <summary>
    /// Dump type for <code>ValidationResult</code>.
    /// </summary>
    internal class ValidationResultDump : AMemento, IValidationResult 
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <code>ValidationResultDump</code> class.
        /// </summary>
        public ValidationResultDump()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <code>ValidationResultDump</code> class.
        /// </summary>
        /// <param name="toDump">
        /// The to dump.
        /// </param>
        /// <param name="metaInformationLookUpTable">
        /// The meta information look up table.
        /// </param>
        public ValidationResultDump(
            object toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
            : base(toDump, metaInformationLookUpTable)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <code>ValidationResultDump</code> class.
        /// </summary>
        /// <param name="mementoPropertySetRepresentation">
        /// The memento property set representation.
        /// </param>
        /// <param name="metaInformationLookUpTable">
        /// The meta information look up table.
        /// </param>
        public ValidationResultDump(
            IPropertySet mementoPropertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
            : base(mementoPropertySetRepresentation, metaInformationLookUpTable)
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the error message.
        /// </summary>
        public String ErrorMessage { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether is valid.
        /// </summary>
        public bool IsValid { get; set; }

        /// <summary> 
        /// Gets or sets the validation rule. 
        /// </summary> 
        public IValidationRule ValidationRule { get; set; }

        #endregion
    }
}
