/*
 * Font slant; Italic is 0, so an unset value means Italic, not Normal.
 */
namespace GARDETOR.Common.Core.Media
{
    public enum FontStyle
    {
        Italic = 0,
        Normal = 1,
        Oblique = 2
    }
}
