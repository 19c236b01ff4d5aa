/*
 * Defines the millimetre as a linear unit worth 0.001 metres, passing 1000 and the localized name
 * and symbol to the base. Mementos are made through MementoFactoryUnit, and restoring from a
 * memento is not supported.
 */
using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Core.Units
{
    public class MillimeterUnit : AUnit, ILinearUnit
    {
        public MillimeterUnit() : base(1000, Resources.Texts.GI_Common_Units_MillimeterName,
            Resources.Texts.GI_Common_Units_MillimeterSIUnitSymbol)
        {
        }

        public double MetersPerUnit
        {
            get { return 0.001; }
        }

        /// <summary>
        /// Returns null while the authorization manager is not initialized.
        /// </summary>
        public IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable)
        {
            return MementoFactoryUnit.CreateLinearUnit(this, metaInformationLookUpTable);
        }

        public void SetMemento(IMemento memento)
        {
            throw new System.NotSupportedException();
        }
    }
}
