/*
 * Base class for units that hold a conversion factor, a display name and a unit symbol. All three
 * are given once at construction and exposed read-only. LinearUnit and AngularUnit report the
 * factor as MetersPerUnit or RadiansPerUnit.
 */
using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Core.Units
{
    public class AUnit : IUnit
    {
        #region Private Fields
        private double conversionFactor = double.NaN;
        private string name;
        private string siUnitSymbol;
        #endregion

        #region Constructors

        /// <summary>
        /// The constructor replaces the NaN initial value of conversionFactor, so every instance
        /// carries the factor it was given.
        /// </summary>
        public AUnit(double conversionFactor, string name, string siUnitSymbol)
        {
            this.conversionFactor = conversionFactor;
            this.name = name;
            this.siUnitSymbol = siUnitSymbol;
        }
        #endregion

        /// <see cref="IUnit.ConversionFactor"/>
        public double ConversionFactor
        {
            get
            {
                return conversionFactor;
            }
        }

        /// <see cref="IUnit.Name"/>
        public string Name
        {
            get
            {
                return name;
            }
        }

        /// <see cref="IUnit.SIUnitSymbol"/>
        public string SIUnitSymbol
        {
            get
            {
                return siUnitSymbol;
            }
        }
    }
}
