/*
 * Vertical text alignment; Undefined is -1, so an unset value is Bottom, which is 0.
 */
namespace GARDETOR.Common.Core.Media
{
    public enum VerticalTextAlignment
    {
        Undefined = -1,
        Bottom = 0,
        Middle = 1,
        Top = 2,
        Baseline = 3
    }
}
