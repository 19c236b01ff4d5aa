namespace GARDETOR.Common.Core.Print
{
    /// <summary>
    /// none is -1 and the values skip 0, so a default value of 0 is not a named style.
    /// </summary>
    public enum ParagraphFormatBorderStyleType
    {
        none = -1,
        dotted = 1,
        dashed = 2,
        solidSlim = 3,
        solidBroad = 4
    }
}
