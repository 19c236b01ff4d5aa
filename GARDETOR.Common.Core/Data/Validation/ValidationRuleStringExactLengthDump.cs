namespace GARDETOR.Common.Core.Data.Validation
{
    /// <summary>
    /// Validation rule dump type for <code>ValidationRuleStringExactLength</code>.
    /// </summary>
    internal class ValidationRuleStringExactLengthDump : AValidationRuleDump
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <code>ValidationRuleStringExactLengthDump</code> class.
        /// </summary>
        /// <param name="toDump">
        /// The to dump.
        /// </param>
        /// <param name="metaInformationLookUpTable">
        /// The meta information look up table.
        /// </param>
        public ValidationRuleStringExactLengthDump(object toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
            : base(toDump, metaInformationLookUpTable)
        {
        }

        /// <summary> 
        /// Initializes a new instance of the <code>ValidationRuleStringExactLengthDump</code> class. 
        /// </summary> 
        /// <param name="mementoPropertySetRepresentation"> 
        /// The memento property set representation. 
        /// </param> 
        /// <param name="metaInformationLookUpTable"> 
        /// The meta information look up table. 
        /// </param> 
        public ValidationRuleStringExactLengthDump(
            IPropertySet mementoPropertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
            : base(mementoPropertySetRepresentation, metaInformationLookUpTable)
        {
        }

        #endregion
        #region Public Properties

        /// <summary>
        /// Gets or sets the exact length used for validation. 
        /// </summary>
        public int ExactLength { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether white spaces around the string should be trimmed.
        /// </summary>
        public bool TrimWhiteSpace { get; set; }

        #endregion
    }
}
