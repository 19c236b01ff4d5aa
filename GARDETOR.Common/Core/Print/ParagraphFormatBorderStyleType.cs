/*
 * Border styles for a paragraph; none is -1, and no member has the value 0.
 */
namespace GARDETOR.Common.Core.Print
{
    public enum ParagraphFormatBorderStyleType
    {
        none = -1,
        setOfDots = 1,
        dashedDotted = 2,
        dashed = 3,
        takt = 4
    }
}
