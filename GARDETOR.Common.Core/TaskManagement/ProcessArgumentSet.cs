/*
 * A property set named ProcessArgumentSet whose values can be joined into one command-line style
 * string.
 */
using System;
using GARDETOR.Common.Core.Data;
using System.Globalization;
using GARDETOR.Common.Core.Conversion;

namespace GARDETOR.Common.Core.TaskManagement
{
    internal class ProcessArgumentSet : GARDETOR.Common.Core.Data.PropertySet, IProcessArgumentSet
    {
        public ProcessArgumentSet()
            : base("ProcessArgumentSet")
        {
        }

        public ProcessArgumentSet(IProcessArgumentSet processArgumentSetToCopy)
            : base(processArgumentSetToCopy)
        {
        }

        public string GetArgumentString(System.Globalization.CultureInfo cultureInfo)
        {
            string returnValue = "";

            // Values are converted with the given culture and joined by single spaces in the order
            // _properties.Values yields them. An empty set gives an empty string, and while the
            // result is still empty the next value is added without a space. Example: 3 and "a"
            // give "3 a".
            foreach (IProperty processArgument in this._properties.Values)
            {
                if (returnValue == "")
                {
                    returnValue = TypeConversionHelper.ObjectToString(processArgument.Value, cultureInfo);
                }
                else
                {
                    returnValue = returnValue + String.Format("{0}{1}", " ", TypeConversionHelper.ObjectToString(processArgument.Value, cultureInfo));
                }
            }

            return returnValue;
        }
    }
}
