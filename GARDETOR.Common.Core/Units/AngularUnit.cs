/*
 * Angular unit whose caller-supplied conversion factor is read as radians per unit. It can produce
 * a memento of itself but cannot be restored in place.
 */
using System;

using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Core.Units
{
    public class AngularUnit : AUnit, IAngularUnit, IMementoOriginator
    {
        #region Constructors

        public AngularUnit(double conversionFactor, string name, string siUnitSymbol)
            : base(conversionFactor, name, siUnitSymbol)
        { }
        #endregion

        /// <see cref="IAngularUnit.RadiansPerUnit"/>
        public double RadiansPerUnit
        {
            // RadiansPerUnit is the constructor's conversion factor unchanged, so a unit built
            // with 0.5 reports 0.5.
            get
            {
                return ConversionFactor;
            }
        }
        #region IMementoOriginator Members

        /// <see cref="IMementoOriginator.CreateMemento"/>
        public IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable)
        {
            // The snapshot is made by MementoFactoryUnit.CreateAngularUnit.
            return (MementoFactoryUnit.CreateAngularUnit(this, metaInformationLookUpTable));
        }

        /// <see cref="IMementoOriginator.SetMemento"/>
        public void SetMemento(IMemento memento)
        {
            // Restoring is not supported, because the unit's values are fixed after construction.
            throw (new NotSupportedException());
        }
        #endregion
    }
}
