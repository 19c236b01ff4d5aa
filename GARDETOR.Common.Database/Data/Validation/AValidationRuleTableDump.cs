using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Data.Validation;

namespace GARDETOR.Common.Database.Data.Validation
{
    /// <summary>
    /// Represents the abstract base dump class for all validation rules.
    /// </summary>
    internal class AValidationRuleTableDump : AValidationRuleDump
    {
        #region Construction

        /// <summary>
        /// Constructs a new instance of the <see cref="AValidationRuleTableDump"/>, that will serialize the specified object.
        /// </summary>
        /// <param name="toDump">Instance of the class AValidationRule to serialize.</param>
        /// <param name="metaInformationLookUpTable">The table containing meta information about each serializable object.</param>
        public AValidationRuleTableDump(object toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable) : base(toDump, metaInformationLookUpTable)
        {
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="AValidationRuleTableDump"/> class that will serialize the specified memento property set representation.
        /// </summary>
        public AValidationRuleTableDump(IPropertySet mementoPropertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
            : base(mementoPropertySetRepresentation, metaInformationLookUpTable)
        {
        }
        #endregion //Construction
    }
}
