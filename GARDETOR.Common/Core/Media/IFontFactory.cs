/*
 * Creates an IFont; its argument order of family, size, style, weight, stretch differs from the
 * property order of IFont.
 */
using System;

namespace GARDETOR.Common.Core.Media
{
    public interface IFontFactory
    {
        //---------------------------------------

        IFont Create(String familyName, Double size, FontStyle style, FontWeight weight, FontStretch stretch);

    }
}
