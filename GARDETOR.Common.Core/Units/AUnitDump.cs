/*
 * Abstract memento carrier for units. It derives from AMemento and implements IUnit with settable
 * properties, so unit values can be held while a unit is stored or restored.
 */
using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Core.Units
{
    public abstract class AUnitDump : AMemento, IUnit
    {
        #region Constructors

        /// <summary>
        /// One constructor starts from a live unit and the other from a property set
        /// representation. Both only forward to AMemento together with the meta information lookup
        /// table.
        /// </summary>
        protected AUnitDump(IUnit unit, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
            : base(unit, metaInformationLookUpTable)
        { }

        protected AUnitDump(IPropertySet propertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
            : base(propertySetRepresentation, metaInformationLookUpTable)
        { }
        #endregion

        /// <see cref="IUnit.ConversionFactor"/>
        public double ConversionFactor
        {
            get;
            set;
        }

        /// <see cref="IUnit.Name"/>
        public string Name
        {
            get;
            set;
        }

        /// <see cref="IUnit.SIUnitSymbol"/>
        public string SIUnitSymbol
        {
            get;
            set;
        }
    }
}
