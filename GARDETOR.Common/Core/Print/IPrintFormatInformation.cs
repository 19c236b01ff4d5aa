/*
 * Read-only settings for turning values into printed text: culture, bool and date-time styles,
 * decimal places, group separators, and the strings used for NaN, null, the two infinities and a
 * default.
 */
using System;
using System.Globalization;

namespace GARDETOR.Common.Core.Print
{
    public interface IPrintFormatInformation
    {
        CultureInfo CultureInfo { get; }
        BoolRepresentation BoolRepresentation { get; }
        DateTimeRepresentation DateTimeRepresentation { get; }

        String DefaultRepresentation { get; }
        Int32 DecimalPlaces { get; }
        String NanRepresentation { get; }
        String NullRepresentation { get; }
        String NegativeInfinityRepresentation { get; }
        String PositiveInfinityRepresentation { get; }
        Boolean UseNumberGroupSeparator { get; }
    }
}
