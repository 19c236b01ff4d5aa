/*
 * Wraps a connection-information object for the memento system, built either from a live
 * IConnectionInformation or from a property set, with all work passed to
 * AConnectionInformationDump.
 */
using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Database.ConnectionInformation
{
    internal class ConnectionInformationDump : AConnectionInformationDump
    {
        #region ConnectionInformationDump() ...

        #region Public Functions ...

        /// <summary>
        /// Builds the dump from an existing connection object; the lookup table is handed unchanged
        /// to the base class.
        /// </summary>
        public ConnectionInformationDump(IConnectionInformation toDump,
                                         IMementoMetaInformationLookUpTable metaInformationLookUpTable)
            : base(toDump, metaInformationLookUpTable)
        {
        }

        /// <summary>
        /// Rebuilds the dump from a stored property-set form instead of a live object.
        /// </summary>
        public ConnectionInformationDump(IPropertySet propertySetRepresentation,
                                         IMementoMetaInformationLookUpTable metaInformationLookUpTable)
            : base(propertySetRepresentation, metaInformationLookUpTable)
        {
        }

        #endregion // Public Functions

        #endregion // ConnectionInformationDump
    }
}
