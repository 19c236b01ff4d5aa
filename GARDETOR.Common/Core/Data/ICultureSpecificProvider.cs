/*
 * Indexer that returns the culture-specific instance for a given culture.
 */
using System.Globalization;

namespace GARDETOR.Common.Core.Data
{
    public interface ICultureSpecificProvider<T> where T : ICultureSpecific
    {
        T this[CultureInfo cultureInfo] { get; }
    }
}
