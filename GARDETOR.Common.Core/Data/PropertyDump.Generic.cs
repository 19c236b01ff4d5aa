/*
 * Typed property dump whose constructors hand their arguments straight to APropertyDump<T>, or
 * build an empty dump.
 */
namespace GARDETOR.Common.Core.Data
{
    internal class PropertyDump<T> : APropertyDump<T>
    {
        public PropertyDump(IProperty<T> toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
            : base(toDump, metaInformationLookUpTable)
        {}

        public PropertyDump()
        {}
    }
}
