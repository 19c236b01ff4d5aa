/*
 * Environment section exposing the collection of print format information.
 */
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Print;

namespace GARDETOR.Common.Core
{
    public interface IEnvironmentPrint
    {
        IPrintFormatInformationCollection Format { get; }
    }
}
