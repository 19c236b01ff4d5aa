/*
 * Something tied to a culture, exposing it read-only.
 */
using System.Globalization;

namespace GARDETOR.Common.Core.Data
{
    public interface ICultureSpecific
    {
        CultureInfo CultureInformation { get; }
    }
}
