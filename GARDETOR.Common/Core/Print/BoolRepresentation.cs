/*
 * How a boolean is printed, as yes/no or true/false; YesNo is 0, the default.
 */
namespace GARDETOR.Common.Core.Print
{
    public enum BoolRepresentation
    {
        YesNo,
        TrueFalse
    }
}
