/*
 * A product key exposing a short product name and a validity flag.
 */
using System;

namespace GARDETOR.Common.Core.Licensing
{
    public interface IProductKey
    {
        String ProductNameShort                { get; }
        Boolean IsValid { get; }
    }
}
