/*
 * Memento form of a column schema collection view: it adds only a settable BaseColumnCollections
 * to the collection dump. Building from a live view reuses the base constructor, which snapshots
 * each column.
 */
using System.Collections;
using System.Collections.Generic;

using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Database.Schema
{
    public abstract class AColumnSchemaCollectionViewDump : AColumnSchemaCollectionDump, IColumnSchemaCollectionView
    {
        public AColumnSchemaCollectionViewDump(IColumnSchemaCollectionView toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
            : base (toDump, metaInformationLookUpTable)
        {
            // NOP
        }

        public AColumnSchemaCollectionViewDump(IPropertySet propertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
            : base(propertySetRepresentation, metaInformationLookUpTable)
        {
            // NOP
        }

        /// <summary>
        /// A plain stored list; unlike the live view it returns the same instance, not a copy.
        /// </summary>
        public IList BaseColumnCollections
        {
            get;
            set;
        }
    }
}
