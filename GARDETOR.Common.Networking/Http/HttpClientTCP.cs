/*
 * Sends each request over a new TCP connection by writing the request's text, then handing the
 * open stream to the global HTTP factory to build the response before the stream and client close.
 * The frame property is created on first read from the global factory, and assigning it updates
 * that instance instead of replacing it.
 */
using GARDETOR.Common.Core;
using System;
using System.IO;
using System.Net.Sockets;

namespace GARDETOR.Common.Networking.Http
{
    public class HttpClientTCP : AHttpConnection, IHttpClient
    {
        private IBasicFrame _basicFrame;
        public IBasicFrame BasicFrame
        {
            get
            {
                if (_basicFrame == null)
                    _basicFrame = Global.Core.BasicFrameFactory.Create();
                return _basicFrame;
            }
            // The getter runs first, so a frame exists before UpdateClass copies in the new value;
            // this is how the constructor's argument gets applied.
            set { BasicFrame.UpdateClass(value); }
        }

        public HttpClientTCP(
            IBasicFrame basicFrame,
            String host,
            Int32 port)
        {
            BasicFrame = basicFrame;
            this.Host = host;
            this.Port = port;
        }

        ~HttpClientTCP()
        {
            Dispose();
        }

        public void Dispose() { }

        public String Host { get; }

        public Int32 Port { get; }

        public IHttpResponse SendRequest(IHttpRequest request)
        {
            IHttpResponse response;

            TcpClient tcpClient = new TcpClient();
            tcpClient.Connect(this.Host, this.Port);
            using (NetworkStream stream = tcpClient.GetStream())
            {
                // Only reads are bounded, in milliseconds, so the default of 100 allows a tenth of
                // a second; connecting and writing have no timeout.
                stream.ReadTimeout = this.TimeOut;

                StreamWriter writer = new StreamWriter(stream);
                writer.Write(request.ToString());
                writer.Flush();

                // The response has to be built inside the using block, because the stream is
                // disposed as soon as the block ends.
                response = Global.Networking.Http.HttpFactory.CreateResponse(stream);
            }
            tcpClient.Close();

            return response;
        }
    }
}
