/*
 * Read-only font description: family name, size as a double, and the FontStretch, FontStyle and
 * FontWeight settings.
 */
using System;

namespace GARDETOR.Common.Core.Media
{
    public interface IFont
    {
        String        FamilyName { get; }
        Double        Size       { get; }
        FontStretch   Stretch    { get; }
        FontStyle     Style      { get; }
        FontWeight    Weight     { get; }
    }
}
