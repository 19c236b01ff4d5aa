/*
 * The internal selection-set dump used by MementoFactoryDatabase. One constructor captures a live
 * ISelectionSet and the other rebuilds from a property set; both hand off entirely to
 * ASelectionSetDump.
 */
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Database.Serialization;

namespace GARDETOR.Common.Database
{
    internal class SelectionSetDump :
        ASelectionSetDump
    {
        public SelectionSetDump(ISelectionSet toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
            : base(toDump, metaInformationLookUpTable)
        {
        }

        public SelectionSetDump(IPropertySet propertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
            : base(propertySetRepresentation, metaInformationLookUpTable)
        {
        }
    }
}
