/*
 * Lists paragraph border styles. Because none is -1, the default value zero matches no named
 * member.
 */
namespace GARDETOR.Common.Core.Text
{
    public enum ParagraphFormatBorderStyleType
    {
        none = -1,
        dotted = 1,
        dashed = 2,
        solidSlim = 3,
        solidBroad = 4
    }
}
