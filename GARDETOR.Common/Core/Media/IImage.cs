/*
 * In-memory image with a fixed width, height and raw byte data, plus a settable time stamp and
 * description.
 */
using System;

namespace GARDETOR.Common.Core.Media
{
    public interface IImage
    {
        int       Height    { get; }
        int       Width     { get; }

        Byte[]    ImageData { get; }

        DateTime  Timestamp   { get; set; }
        String    Description { get; set; }
    }
}
