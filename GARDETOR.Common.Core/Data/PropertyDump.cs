/*
 * Untyped property dump, built empty, from a name, value and description written directly to the
 * base, or from a live property or property set whose capture is left to APropertyDump.
 */
using System;

namespace GARDETOR.Common.Core.Data
{
    internal class PropertyDump : APropertyDump
    {
        public PropertyDump()
        {}

        public PropertyDump(String name, object value, String description)
        {
            base.Description = description;
            base.Name = name;
            base.Value = value;
        }

        public PropertyDump(IProperty toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
	        : base(toDump, metaInformationLookUpTable)
        {}

        public PropertyDump(IPropertySet propertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
	        : base (propertySetRepresentation, metaInformationLookUpTable)
        {}
    }
}
