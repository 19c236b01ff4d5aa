/*
 * Print environment exposing the print format collection, which is created on the first read of
 * Format; every later read returns that same instance.
 */
using GARDETOR.Common.Core.Print;

namespace GARDETOR.Common.Core
{
    public class EnvironmentPrint : IEnvironmentPrint
    {
        #region Fields

        private IPrintFormatInformationCollection _printFormatInformationCollection;

        #endregion

        #region Properties

        public IPrintFormatInformationCollection Format
        {
            get
            {
                if (_printFormatInformationCollection == null)
                {
                    _printFormatInformationCollection = new PrintFormatInformationCollection();
                }
                return _printFormatInformationCollection;
            }
        }

        #endregion
    }
}
