/*
 * Exposes a licensing error as an integer code plus a message text.
 */
using System;

namespace GARDETOR.Common.Core.Licensing
{
    public interface ILicensingException
    {
        int ErrorCode { get; }
        String Message { get; }
    }
}
