/*
 * Internal memento carrier for angular units. It adds a settable RadiansPerUnit to the unit
 * properties inherited from AUnitDump.
 */
using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Core.Units
{
    /// <summary>
    /// Stellt einen Mementoträger für die Speicherung von AngularUnits dar.
    /// </summary>
    internal class AngularUnitDump : AUnitDump, IAngularUnit
    {
        #region Constructors

        /// <summary>
        /// Built either from an existing angular unit or from a property set. Both constructors
        /// only forward to AUnitDump.
        /// </summary>
        public AngularUnitDump(IAngularUnit angularUnit, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
            : base(angularUnit, metaInformationLookUpTable)
        { }

        public AngularUnitDump(IPropertySet propertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
            : base(propertySetRepresentation, metaInformationLookUpTable)
        { }
        #endregion

        /// <see cref="IAngularUnit.RadiansPerUnit"/>
        public double RadiansPerUnit
        {
            get;
            set;
        }
    }
}
