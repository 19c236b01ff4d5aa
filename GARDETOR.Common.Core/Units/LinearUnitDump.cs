/*
 * Internal memento carrier for linear units. It adds a settable MetersPerUnit to the unit
 * properties inherited from AUnitDump.
 */
using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Core.Units
{
    /// <summary>
    /// Stellt einen Mementoträger für die Speicherung von LinearUnits dar.
    /// </summary>
    internal class LinearUnitDump : AUnitDump, ILinearUnit
    {
        #region Constructors

        /// <summary>
        /// Built either from an existing linear unit or from a property set. Both constructors only
        /// forward to AUnitDump.
        /// </summary>
        public LinearUnitDump(ILinearUnit linearUnit, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
            : base(linearUnit, metaInformationLookUpTable)
        { }

        public LinearUnitDump(IPropertySet propertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
            : base(propertySetRepresentation, metaInformationLookUpTable)
        { }
        #endregion

        /// <see cref="ILinearUnit.MetersPerUnit"/>
        public double MetersPerUnit
        {
            get;
            set;
        }
    }
}
