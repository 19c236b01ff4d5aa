namespace GARDETOR.Common.Core.Data.Validation
{
    /// <summary>
    /// Memento for <code>ValidationRuleDirectoryPath</code>.
    /// </summary>
    internal class ValidationRuleDirectoryPathDump : AValidationRuleDump
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <code>ValidationRuleDirectoryPathDump</code> class.
        /// </summary>
        /// <param name="toDump">
        /// The to dump.
        /// </param>
        /// <param name="metaInformationLookUpTable">
        /// The meta information look up table.
        /// </param>
        public ValidationRuleDirectoryPathDump(object toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
            : base(toDump, metaInformationLookUpTable)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <code>ValidationRuleDirectoryPathDump</code> class.
        /// </summary>
        /// <param name="mementoPropertySetRepresentation">
        /// The memento property set representation.
        /// </param>
        /// <param name="metaInformationLookUpTable">
        /// The meta information look up table.
        /// </param>
        public ValidationRuleDirectoryPathDump(
            IPropertySet mementoPropertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
            : base(mementoPropertySetRepresentation, metaInformationLookUpTable)
        {
        }

        #endregion
    }
}
