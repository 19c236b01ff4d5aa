/*
 * Choices for printing a date and time: full or general date with short or long time, or the date
 * alone in short or long form.
 */
namespace GARDETOR.Common.Core.Print
{
    public enum DateTimeRepresentation
    {
        DateTimeFullShortTime,
        DateTimeFullLongTime,
        DateTimeGeneralShortTime,
        DateTimeGeneralLongTime,
        DateShort,
        DateLong
    }
}
