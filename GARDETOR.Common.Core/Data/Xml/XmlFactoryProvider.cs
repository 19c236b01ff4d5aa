/*
 * Supplies XML factories per culture, creating a new XmlFactory bound to each requested culture.
 */
using System.Globalization;

namespace GARDETOR.Common.Core.Data.Xml
{
    internal class XmlFactoryProvider : ACultureSpecificProvider<IXmlFactory>
    {
        #region Methods

        protected override IXmlFactory CreateCultureSpecific(CultureInfo cultureInfo)
        {
            return new XmlFactory(cultureInfo);
        }

        #endregion Methods
    }
}
