/*
 * Carries an incoming HTTP request fixed at construction and a Response that stays null until a
 * handler sets it.
 */
using System;
using GARDETOR.Common.Networking.Http;

namespace GARDETOR.Common.Networking.Http
{
    public class HttpServerRequestReceivedEventArgs : EventArgs
    {
        public HttpServerRequestReceivedEventArgs(IHttpRequest request)
        {
            Request = request;
        }

        public IHttpRequest Request { get; }
        public IHttpResponse Response { get; set; }
    }
}
