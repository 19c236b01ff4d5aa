/*
 * Represents a general licensing failure with an error code and an optional message, without
 * product or reason data.
 */
using System;

namespace GARDETOR.Common.Core.Licensing
{
    /// <summary>
    /// Allgemeine Licensing-Exception.
    /// </summary>
    public class LicensingException : ALicensingException
    {
        public LicensingException(int errorCode) : base(errorCode) { }

        public LicensingException(int errorCode, string message)
            : base(errorCode, message) { }
    }
}
