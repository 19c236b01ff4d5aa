/*
 * Signals that the caller is not authorized. It carries no message, code or data of its own.
 */
using System;

namespace GARDETOR.Common.Core.Licensing
{
    /// <summary>
    /// Unauthorized/Nicht autorisiert.
    /// </summary>
    public class AuthorizationException : Exception, IAuthorizationException 
    {
        public AuthorizationException()
        {}
    }
}
