/*
 * Fixed kilometer unit whose name and symbol come from the resource texts. It produces a memento
 * through the linear unit factory and cannot be restored in place.
 */
using System;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Resources;

namespace GARDETOR.Common.Core.Units
{
    public class KilometerUnit : AUnit, ILinearUnit, IMementoOriginator
    {
        /// <summary>
        /// The base conversion factor is 0.001, while MetersPerUnit returns a fixed 1000.
        /// ConversionFactor and MetersPerUnit differ here, so 2 kilometers convert to 2000 meters
        /// through MetersPerUnit.
        /// </summary>
        public KilometerUnit()
            : base(0.001, Texts.GI_Common_Units_KilometerName, Texts.GI_Common_Units_KilometerSIUnitSymbol)
        { }


        /// <see cref="ILinearUnit.MetersPerUnit"/>
        public double MetersPerUnit
        {
            get
            {
                return 1000;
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
