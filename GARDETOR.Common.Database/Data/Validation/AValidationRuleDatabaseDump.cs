using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Data.Validation;

namespace GARDETOR.Common.Database.Data.Validation
{
    /// <summary>
    /// Represents the abstract base dump class for all validation rule database.
    /// </summary>
    internal class AValidationRuleDatabaseDump : AValidationRuleDump
    {
        #region Construction

        /// <summary>
        /// Constructs a new instance of the <see cref="AValidationRuleDatabaseDump"/> class that will serialize the specified object.
        /// </summary>
        /// <param name="toDump">Instance of the class AValidationRule to serialize.</param>
        /// <param name="metaInformationLookUpTable">The table containing meta information about each serializable object.</param>
        public AValidationRuleDatabaseDump(object toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable) : base(toDump, metaInformationLookUpTable)
        {
        }

        /// <summary>
        /// Constructs a new instance of the AValidationRuleDatabaseDump class that will serialize the specified memento property set representation.
        /// </summary>
        public AValidationRuleDatabaseDump(IPropertySet mementoPropertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
            : base(mementoPropertySetRepresentation, metaInformationLookUpTable)
        {
        }        
        #endregion //Construction
    }
}
