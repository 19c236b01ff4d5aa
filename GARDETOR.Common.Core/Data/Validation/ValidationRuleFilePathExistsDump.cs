namespace GARDETOR.Common.Core.Data.Validation
{
    /// <summary>
    /// Memento for <code>ValidationRuleFilePathExists</code>.
    /// </summary>
    internal class ValidationRuleFilePathExistsDump : AValidationRuleDump
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <code>ValidationRuleFilePathExistsDump</code> class.
        /// </summary>
        /// <param name="toDump">
        /// The to dump.
        /// </param>
        /// <param name="metaInformationLookUpTable">
        /// The meta information look up table.
        /// </param>
        public ValidationRuleFilePathExistsDump(object toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
            : base(toDump, metaInformationLookUpTable)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <code>ValidationRuleFilePathExistsDump</code> class.
        /// </summary>
        /// <param name="mementoPropertySetRepresentation">
        /// The memento property set representation.
        /// </param>
        /// <param name="metaInformationLookUpTable">
        /// The meta information look up table.
        /// </param>
        public ValidationRuleFilePathExistsDump(
            IPropertySet mementoPropertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
            : base(mementoPropertySetRepresentation, metaInformationLookUpTable)
        {
        }

        #endregion
    }
}
