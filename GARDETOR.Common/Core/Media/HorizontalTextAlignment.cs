/*
 * Horizontal text alignment; Undefined is -1, so an unset value is Left, which is 0.
 */
namespace GARDETOR.Common.Core.Media
{
    public enum HorizontalTextAlignment
    {
        Undefined = -1,
        Left = 0,
        Center = 1,
        Right = 2,
        Justify = 3
    }
}
