using System;
using System.Collections.Generic;
using GARDETOR.Common.Core.Conversion;
using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Core.Data
{
    /// <summary>
    /// Shows a list of doubles as semicolon-separated text and parses it back.
    /// </summary>
    public class PropertyWrapperEnumerableDouble : APropertyWrapper<IEnumerable<Double>>
    {
        /// <summary>
        /// String values are are matched to Double values separated by a semicolon ';'
        /// </summary>
        /// <param name="wrappedProperty">The IProperty which the value of shall be wrapped.</param>
        public PropertyWrapperEnumerableDouble(IProperty<IEnumerable<Double>> wrappedProperty)
            : base(wrappedProperty)
        { }

        protected override String ConvertToStringValue(IEnumerable<Double> value)
        {
            // Joined with ';', with no prefix or suffix, in the general print format.
            return ListHelper.ListToString(value, ";", "", "", null, true, false, GARDETOR.Global.Core.Print.Format.General);
        }

        /// <summary>
        /// Stringvalues must have the pattern string[;string][;string][...], e.g. "1.4;3.2;2.; .2 ;1"
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        protected override IEnumerable<double> ConvertToTypedValue(String value)
        {
            var stringValues = ListHelper.StringToList(value, ";", "", "", true);
            var doubleValues = new List<Double>();
            foreach (var stringValue in stringValues)
            {
                Double doubleValue;
                // Parsed with the GUI culture. Entries that fail to parse are left out without
                // error: "1;x;2" gives [1, 2].
                if (ParseHelper.DoubleTryParse(stringValue, Global.Core.CultureGUI, out doubleValue))
                {
                    doubleValues.Add(doubleValue);
                }
            }

            return doubleValues;
        }
    }
}
