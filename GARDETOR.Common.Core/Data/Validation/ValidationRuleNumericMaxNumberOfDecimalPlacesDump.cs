namespace GARDETOR.Common.Core.Data.Validation
{
    /// <summary>
    /// Validation rule dump type for <code>ValidationRuleNumericMaxNumberOfDecimalPlaces</code>.
    /// </summary>
    internal class ValidationRuleNumericMaxNumberOfDecimalPlacesDump : AValidationRuleDump
    { 
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <code>ValidationRuleNumericMaxNumberOfDecimalPlacesDump</code> class.
        /// </summary>
        /// <param name="toDump">
        /// The to dump.
        /// </param>
        /// <param name="metaInformationLookUpTable">
        /// The meta information look up table.
        /// </param>
        public ValidationRuleNumericMaxNumberOfDecimalPlacesDump(object toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
            : base(toDump, metaInformationLookUpTable)
        {
        }

        /// <summary> 
        /// Initializes a new instance of the <code>ValidationRuleNumericMaxNumberOfDecimalPlacesDump</code> class. 
        /// </summary> 
        /// <param name="mementoPropertySetRepresentation"> 
        /// The memento property set representation. 
        /// </param> 
        /// <param name="metaInformationLookUpTable"> 
        /// The meta information look up table. 
        /// </param> 
        public ValidationRuleNumericMaxNumberOfDecimalPlacesDump(
            IPropertySet mementoPropertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
            : base(mementoPropertySetRepresentation, metaInformationLookUpTable)
        {
        }
        #endregion
        #region Public Properties

        /// <summary>
        /// Gets or sets the maximum number of decimal places allowed.
        /// </summary>
        public int MaxNumberOfDecimalPlaces { get; set; }

        #endregion
    }
}
