/*
 * Serves as the common base for licensing exceptions and carries an integer error code next to the
 * message. Through constructor chaining, the parameterless form gives code 0 and the code-only
 * form gives an empty message.
 */
using System;

namespace GARDETOR.Common.Core.Licensing
{
    /// <summary>
    /// Abstrakte Basisklasse der Licensing-Exceptions
    /// </summary>
    public abstract class ALicensingException : Exception, ILicensingException
    {
        private int _errorCode;

        public ALicensingException()
            : this(0) { }

        public ALicensingException(int errorCode)
            : this(errorCode, "") { }
        
        public ALicensingException(int errorCode, string message)
            : base(message) 
        {
            this._errorCode = errorCode;
        }

        /// <summary>
        /// The code is fixed at construction. Subclasses pick it, for example 1000 or 1001.
        /// </summary>
        public int ErrorCode { get { return this._errorCode; } }
        public override string Message { get { return base.Message; } }
    }
}
