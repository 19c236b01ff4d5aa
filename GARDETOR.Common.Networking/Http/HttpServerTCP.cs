/*
 * Serves HTTP over TCP. Start launches a listener thread that binds IPAddress:Port and accepts
 * connections in a loop. Each connection is handed to a new thread, which parses the request,
 * raises RequestReceived and writes back whatever response a handler placed in the event args.
 * Stop clears IsRunning and stops the shared _tcpListener, so the blocked accept throws a
 * SocketException that Listen ignores because IsRunning is already false. Other exceptions from
 * either thread go to BasicFrame's exception handler. Dispose and the finalizer both call Stop.
 */
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.TaskManagement;
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace GARDETOR.Common.Networking.Http
{
    public class HttpServerTCP : AHttpConnection, IHttpServer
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
            set { BasicFrame.UpdateClass(value); }
        }

        public HttpServerTCP(
            IBasicFrame basicFrame,
            Int32 port)
            : this(basicFrame, "127.0.0.1", port) { }
        public HttpServerTCP(
            IBasicFrame basicFrame,
            String ipAddress,
            Int32 port)
        {
            BasicFrame = basicFrame;
            this.IPAddress = ipAddress;
            this.Port = port;
        }

        ~HttpServerTCP()
        {
            Dispose();
        }

        public void Dispose()
        {
            Stop();
        }

        public String IPAddress { get; }

        public Boolean IsRunning { get; private set; }

        public Int32 Port { get; }

        public event HttpServerRequestReceived RequestReceived;

        /// <summary>
        /// Returns at once; IsRunning becomes true only after the listener thread has bound the
        /// port.
        /// </summary>
        public void Start()
        {
            Global.Core.TaskManagement.ThreadFactory.Create(Listen, ApartmentStateGI.STA, false).Start();
        }

        private TcpListener _tcpListener;

        /// <summary>
        /// Clears the flag and stops the listener, which ends a pending AcceptTcpClient and
        /// releases the port.
        /// </summary>
        public void Stop()
        {
            this.IsRunning = false;
            this._tcpListener?.Stop();
        }

        private void Listen()
        {
            try
            {
                // IPAddress.Parse throws for a malformed address string. The general catch then
                // handles it, and the thread ends with IsRunning still false.
                TcpListener tcpListener = new TcpListener(System.Net.IPAddress.Parse(this.IPAddress), this.Port);
                this._tcpListener = tcpListener;
                tcpListener.Start();
                this.IsRunning = true;
                // The flag is checked only after an accept returns, so Stop ends the loop mainly
                // by making AcceptTcpClient throw.
                while (this.IsRunning)
                {
                    TcpClient tcpClient = tcpListener.AcceptTcpClient();
                    // Each connection gets its own thread, so RequestReceived handlers can run at
                    // the same time.
                    Global.Core.TaskManagement.ThreadFactory.Create(ProcessHttpRequest, tcpClient).Start();
                }
                tcpListener.Stop();
            }
            catch (SocketException) when (!this.IsRunning)
            {
            }
            catch (Exception ex)
            {
                this.BasicFrame.EH.HandleException(ex);
            }
        }

        private void ProcessHttpRequest(object tcpClient)
        {
            try
            {
                TcpClient client = tcpClient as TcpClient;
                using (NetworkStream stream = client.GetStream())
                {
                    // Bounds how long request parsing waits for a slow client before it throws
                    // into the catch below.
                    stream.ReadTimeout = this.TimeOut;

                    HttpServerRequestReceivedEventArgs args =
                        new HttpServerRequestReceivedEventArgs(Global.Networking.Http.HttpFactory.CreateRequest(stream));
                    // Handlers run synchronously on this connection's thread, so the response is
                    // written only after every handler has returned.
                    this.RequestReceived?.Invoke(this, args);
                    // When no handler sets a response, the client receives 501 Not Implemented.
                    if (args.Response == null)
                        args.Response = Global.Networking.Http.HttpFactory.CreateResponse(HttpStatusCode.NotImplemented);

                    StreamWriter writer = new StreamWriter(stream);
                    writer.Write(args.Response.ToString());
                    writer.Flush();
                }
                client.Close();
            }
            catch (Exception ex)
            {
                this.BasicFrame.EH.HandleException(ex);
            }
        }
    }
}
