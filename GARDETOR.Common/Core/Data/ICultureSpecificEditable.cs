/*
 * Read-write variant of the culture property, letting callers change it.
 */
using System.Globalization;

namespace GARDETOR.Common.Core.Data
{
    public interface ICultureSpecificEditable
    {
        CultureInfo CultureInformation { get; set; }
    }
}
