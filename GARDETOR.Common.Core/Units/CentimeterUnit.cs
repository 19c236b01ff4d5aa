/*
 * Fixed centimeter unit whose name and symbol come from the resource texts. It produces a memento
 * through the linear unit factory and cannot be restored in place.
 */
using System;

using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Resources;

namespace GARDETOR.Common.Core.Units
{
    public class CentimeterUnit : AUnit, ILinearUnit, IMementoOriginator
    {
        #region Constructors

        /// <summary>
        /// The base conversion factor is 100, while MetersPerUnit returns a fixed 0.01.
        /// ConversionFactor and MetersPerUnit therefore differ for this unit; code that converts
        /// lengths through MetersPerUnit gets 0.01 meters per centimeter.
        /// </summary>
        public CentimeterUnit()
            : base(100, Texts.GI_Common_Units_CentimeterName, Texts.GI_Common_Units_CentimeterSIUnitSymbol)
        { }
        #endregion

        /// <see cref="ILinearUnit.MetersPerUnit"/>
        public double MetersPerUnit
        {
            get
            {
                return 0.01;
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
