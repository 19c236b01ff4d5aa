/*
 * General linear unit whose caller-supplied conversion factor is reported as meters per unit. It
 * produces a memento through the linear unit factory and cannot be restored in place.
 */
using System;

using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Core.Units
{
    public class LinearUnit : AUnit, ILinearUnit, IMementoOriginator
    {
        #region Constructors

        public LinearUnit(double conversionFactor, string name, string siUnitSymbol)
            : base(conversionFactor, name, siUnitSymbol)
        { }
        #endregion

        /// <see cref="ILinearUnit.MetersPerUnit"/>
        public double MetersPerUnit
        {
            // Unlike the fixed units, MetersPerUnit here is ConversionFactor itself, so a unit
            // created with 0.3048 reports 0.3048 meters per unit.
            get
            {
                return ConversionFactor;
            }
        }

        #region IMementoOriginator Members

        /// <see cref="IMementoOriginator.CreateMemento"/>
        public IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable)
        {
            return (MementoFactoryUnit.CreateLinearUnit(this, metaInformationLookUpTable));
        }

        /// <see cref="IMementoOriginator.SetMemento"/>
        public void SetMemento(IMemento memento)
        {
            // Throws NotSupportedException because the caller-supplied values cannot change after
            // construction.
            throw (new NotSupportedException());
        }
        #endregion
    }
}
