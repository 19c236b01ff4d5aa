using System;
using System.Collections.Generic;

namespace GARDETOR.Common.Core.Units
{
    /// <summary>
    /// Picks whichever of meter, kilometer and millimeter keeps the value's integer digits small.
    /// </summary>
    public class MeterUnitFitter
    {
        private List<ILinearUnit> _unitList = new List<ILinearUnit>
        {
            new MeterUnit(),
            new KilometerUnit(),
            new MillimeterUnit()
        };
        private SortedDictionary<double, ILinearUnit> _conversionUnitList = new SortedDictionary<double, ILinearUnit>();

        /// <summary>
        /// Construtor.
        /// </summary>
        public MeterUnitFitter()
        {
            foreach (ILinearUnit unit in _unitList)
            {
                // Meters per unit are used as sorted keys, so units iterate from the smallest to the
                // largest, and two units of equal size would throw.
                _conversionUnitList.Add(unit.MetersPerUnit, unit);
            }
        }

        /// <summary>
        /// Passt den Faktor und die Einheit an.
        /// </summary>
        public void PrefixFitter(ref double value, ref ILinearUnit unit)
        {
            // The value is first brought to meters through MetersPerUnit, and the division below
            // brings it to each unit of the list the same way.
            double metersValue = unit.MetersPerUnit * value;

            ILinearUnit linearUnit = null;
            double newValue = double.NaN;

            List<ILinearUnit> tmpList = new List<ILinearUnit>(_conversionUnitList.Values);
            for (int i = 0; i < _conversionUnitList.Count; i++)
            {
                linearUnit = tmpList[i];
                newValue = metersValue / linearUnit.MetersPerUnit;
                // val10 is the number of integer digits, for example 1234.5 gives 4. Values below
                // 1 give 0 or less, and zero or negative values yield a nonsensical log.
                int val10 = (int)Math.Log10(newValue) + 1;
                if (val10 < 1)
                {
                    // If the value drops below 1 in this unit, the previous unit is chosen and
                    // newValue is recomputed for it.
                    if (i > 0)
                    {
                        linearUnit = tmpList[i - 1];
                        newValue = metersValue / linearUnit.MetersPerUnit;
                    }
                    break;
                }
                if (i + 1 >= tmpList.Count)
                {
                    break;
                }
                // This is the number of decimal digits between adjacent units. The loop stops once
                // the value has fewer digits than that gap.
                int diff = (int)Math.Log10(tmpList[i + 1].MetersPerUnit / linearUnit.MetersPerUnit);
                if (val10 < diff)
                {
                    break;
                }
            }

            value = newValue;
            unit = linearUnit;
        }
    }
}
