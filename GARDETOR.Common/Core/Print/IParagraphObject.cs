/*
 * A text block with a settable Text and Append and AppendLine methods for adding to it piece by
 * piece.
 */
using System;

namespace GARDETOR.Common.Core.Print
{
    public interface IParagraphObject
    {
        String Text { get; set; }

        //---------------------------------------

        void Append(String text);
        void AppendLine(String line);
        void AppendLine();
    }
}
