/*
 * Declares comparer factories: simple equality, ascending and descending for IComparable types,
 * case-insensitive string order, and integer order over strings.
 */
using System.Collections.Generic;
using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Core.Data
{
    public interface IComparerFactory
    {
        IEqualityComparer<T> CreateEqualityComparerSimple<T>();
        IComparer<T> CreateAscending<T>() where T : System.IComparable<T>;
        IComparer<T> CreateDescending<T>() where T : System.IComparable<T>;
        IComparer<string> CreateStringAscendingCaseInsensitive();
        IComparer<string> CreateIntAsStringAscending();
    }
}
