/*
 * Font width classes numbered from 1 for the narrowest to 9 for the widest, with Normal at 5; no
 * member is 0.
 */
namespace GARDETOR.Common.Core.Media
{
    public enum FontStretch
    {
        UltraCondensed = 1,
        ExtraCondensed = 2,
        Condensed = 3,
        SemiCondensed = 4,
        Normal = 5,
        SemiExpanded = 6,
        Expanded = 7,
        ExtraExpanded = 8,
        UltraExpanded = 9
    }
}
