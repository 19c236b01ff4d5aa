namespace GARDETOR.Common.Core.Data.Validation
{
    /// <summary>
    /// Validation rule dump type for <code>ValidationRuleNumericPositive</code>.
    /// </summary>
    internal class ValidationRuleNumericPositiveDump : AValidationRuleDump
    { 
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <code>ValidationRuleNumericPositiveDump</code> class.
        /// </summary>
        /// <param name="toDump">
        /// The to dump.
        /// </param>
        /// <param name="metaInformationLookUpTable">
        /// The meta information look up table.
        /// </param>
        public ValidationRuleNumericPositiveDump(object toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
            : base(toDump, metaInformationLookUpTable)
        {
        }

        /// <summary> 
        /// Initializes a new instance of the <code>ValidationRuleNumericPositiveDump</code> class. 
        /// </summary> 
        /// <param name="mementoPropertySetRepresentation"> 
        /// The memento property set representation. 
        /// </param> 
        /// <param name="metaInformationLookUpTable"> 
        /// The meta information look up table. 
        /// </param> 
        public ValidationRuleNumericPositiveDump(
            IPropertySet mementoPropertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
            : base(mementoPropertySetRepresentation, metaInformationLookUpTable)
        {
        }

        #endregion
    }
}
