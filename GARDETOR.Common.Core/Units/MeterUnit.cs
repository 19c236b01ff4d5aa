/*
 * Fixed meter unit whose name and symbol come from the resource texts. It produces a memento
 * through the linear unit factory and cannot be restored in place.
 */
using System;

using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Resources;

namespace GARDETOR.Common.Core.Units
{
    public class MeterUnit : AUnit, ILinearUnit, IMementoOriginator
    {
        #region Constructors

        /// <summary>
        /// The base factor of 1 and the fixed MetersPerUnit of 1.0 agree, so ConversionFactor and
        /// MetersPerUnit give the same value for this unit.
        /// </summary>
        public MeterUnit()
            : base(1, Texts.GI_Common_Units_MeterName, Texts.GI_Common_Units_MeterSIUnitSymbol)
        { }
        #endregion

        /// <see cref="ILinearUnit.MetersPerUnit"/>
        public double MetersPerUnit
        {
            get
            {
                return 1.0;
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
            // Throws NotSupportedException because the fixed values cannot change.
            throw (new NotSupportedException());
        }
        #endregion
    }
}
