/*
 * Text tagged with a CultureInfo language; SetText sets both the language and the text in a single
 * call instead of two property writes.
 */
using System;
using System.Globalization;

namespace GARDETOR.Common.Core.Media
{
    public interface IText
    {
        CultureInfo Language { get; set; }
        String Text { get; set; }

        //---------------------------------------

        void SetText(CultureInfo Language, String text);
    }
}
