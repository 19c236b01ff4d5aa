/*
 * Holds the HTTP factory for the networking global and creates a default HttpFactory on the first
 * read, unless one was assigned before that.
 */
using System;
using System.Dynamic;
using System.Runtime.CompilerServices;

// Using directives specific to this file
using GARDETOR.Common.Networking.Http;

namespace GARDETOR.Common.Networking
{
    /// <summary>
    /// Environment Http.
    /// </summary>
    internal class EnvironmentHttp : IEnvironmentHttp
    {
        private IHttpFactory _httpFactory = null;

        /// <summary>
        /// Http message factory.
        /// </summary>
        public IHttpFactory HttpFactory
        {
            get
            {
                // Assigning null through the setter makes the next read build a fresh default
                // factory.
                if (_httpFactory == null)
                {
                    _httpFactory = new HttpFactory();
                }
                return _httpFactory;
            }
            set
            {
                _httpFactory = value;
            }
        }
    }
}
