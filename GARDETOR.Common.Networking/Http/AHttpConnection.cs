/*
 * Base for HTTP connections, holding a settable timeout that defaults to 100.
 */
using System;
using GARDETOR.Common.Core;

namespace GARDETOR.Common.Networking.Http
{
    public abstract class AHttpConnection : IHttpConnection
    {
        public Int32 TimeOut { get; set; } = 100;

        protected AHttpConnection() {}
    }
}
