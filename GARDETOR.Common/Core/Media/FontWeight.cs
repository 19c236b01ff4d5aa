/*
 * Font thickness on a 100-to-950 scale, so a larger number always means a heavier weight; Normal
 * is 400 and Bold is 700.
 */
namespace GARDETOR.Common.Core.Media
{
    public enum FontWeight
    {
        Thin = 100,
        ExtraLight = 200,
        Light = 300,
        Normal = 400,
        Medium = 500,
        SemiBold = 600,
        Bold = 700,
        ExtraBold = 800,
        Black = 900,
        ExtraBlack = 950
    }
}
