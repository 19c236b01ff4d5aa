namespace GARDETOR.Common.Core.Data.Validation
{
    /// <summary>
    /// Validation rule dump type for <code>ValidationRuleMandatory</code>.
    /// </summary>
    internal class ValidationRuleMandatoryDump : AValidationRuleDump
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <code>ValidationRuleMandatoryDump</code> class.
        /// </summary>
        /// <param name="toDump">
        /// The to dump.
        /// </param>
        /// <param name="metaInformationLookUpTable">
        /// The meta information look up table.
        /// </param>
        public ValidationRuleMandatoryDump(object toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
            : base(toDump, metaInformationLookUpTable)
        {
        }

        /// <summary> 
        /// Initializes a new instance of the <code>ValidationRuleMandatoryDump</code> class. 
        /// </summary> 
        /// <param name="mementoPropertySetRepresentation"> 
        /// The memento property set representation. 
        /// </param> 
        /// <param name="metaInformationLookUpTable"> 
        /// The meta information look up table. 
        /// </param> 
        public ValidationRuleMandatoryDump(
            IPropertySet mementoPropertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
            : base(mementoPropertySetRepresentation, metaInformationLookUpTable)
        {
        }

        /// <summary>
        /// Gets or sets a value indicating whether white space should be treated as null.
        /// </summary>
        public bool TreatWhiteSpaceAsNull { get; set; }

        #endregion
    }
}
