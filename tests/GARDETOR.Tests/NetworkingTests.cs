/*
 * Runs the Networking classes against real loopback sockets and window messages, checking how each
 * one behaves when the licensing authorization refuses it: some constructors throw
 * AuthorizationException, some methods return failure values, and some parsers stop partway. The
 * constructor prepares the core and networking environments, then creates the IBasicFrame that
 * each object under test takes. Ports come from TestSupport.FreePort or from listeners bound to
 * port 0. Tests that must not reach the network keep a listener open and check Pending() to show
 * that no connection ever arrived. WireRequest supplies an IHttpRequest whose ToString is the
 * exact text to send.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Licensing;
using GARDETOR.Common.Networking;
using GARDETOR.Common.Networking.Http;
using GARDETOR.Common.Networking.Remoting;
using Xunit;

namespace GARDETOR.Tests
{
    /// <summary>
    /// The Networking jobs (HTTP server, client and parser, Remoting, IPC communication center, FTP, mail),
    /// each run up to the authorization gate where its path reaches it. The environment is created the way
    /// the add-ins do it.
    /// </summary>
    public class NetworkingTests
    {
        /// <summary>
        /// Created once per test, since xUnit builds a new instance of the class for each test.
        /// </summary>
        private readonly IBasicFrame _bf;

        public NetworkingTests()
        {
            // The core environment is prepared first, then the networking environment, and only
            // then the basic frame handed to every object under test.
            CoreEnvironment.Ensure();
            GARDETOR.Common.Networking.EnvironmentFactory.Create();
            _bf = GARDETOR.Global.Core.BasicFrameFactory.Create();
        }

        [Fact]
        public void HttpServerClosesTheConnectionWithoutAnswerWhenTheGateRefusesTheRequestParser()
        {
            int port = TestSupport.FreePort();
            var server = new HttpServerTCP(_bf, "127.0.0.1", port);
            bool handlerCalled = false;
            server.RequestReceived += (sender, e) => handlerCalled = true;
            server.Start();
            // Start can return before the listener is up, so the test polls IsRunning up to 100
            // times 20 ms, about 2 s.
            for (int i = 0; i < 100 && !server.IsRunning; i++) Thread.Sleep(20);
            Assert.True(server.IsRunning);

            string reply;
            using (var client = new TcpClient("127.0.0.1", port))
            {
                NetworkStream stream = client.GetStream();
                // The empty line ends the headers; HTTP/1.0 asks for no persistent connection.
                byte[] request = Encoding.ASCII.GetBytes("GET /geoapi/?fReq=zoomRect&left=1&top=4&right=3&bottom=2 HTTP/1.0\r\n\r\n");
                stream.Write(request, 0, request.Length);
                // The 5 s read timeout makes ReadToEnd fail instead of hanging if the server
                // neither answers nor closes the connection.
                stream.ReadTimeout = 5000;
                // ReadToEnd returns only when the server closes the connection, so an empty string
                // means it closed without writing anything.
                reply = new StreamReader(stream).ReadToEnd();
            }

            // The method table of HttpFactory comes from the gated EnumToDictionary (null), so parsing fails
            // and the server drops the connection: no answer, no RequestReceived.
            Assert.Equal("", reply);
            Assert.False(handlerCalled);

            // Stop stops the listener: the port is released and no further connection is accepted.
            server.Stop();
            // After Stop, a new connection to the same port must be refused, which shows that the
            // listener has released it.
            var refused = Assert.Throws<SocketException>(() => new TcpClient("127.0.0.1", port).Close());
            Assert.Equal(SocketError.ConnectionRefused, refused.SocketErrorCode);
        }

        [Fact]
        public void HttpClientSendsTheRequestTextAndParsesTheAnswerUpToTheGatedStatusCode()
        {
            // Port 0 lets the system choose a free port, which is then read from LocalEndpoint.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            string received = null;
            // The peer accepts exactly one connection, reads only the request line, writes a
            // minimal 200 answer and closes the socket by disposing the client.
            var viewer = new Thread(() =>
            {
                using (TcpClient peer = listener.AcceptTcpClient())
                {
                    NetworkStream stream = peer.GetStream();
                    // ReadLine drops the CRLF, so the expected line has no line ending.
                    received = new StreamReader(stream).ReadLine();
                    byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\n\r\n");
                    stream.Write(answer, 0, answer.Length);
                }
            });
            viewer.Start();

            IHttpResponse response = new HttpClientTCP(_bf, "127.0.0.1", port).SendRequest(new WireRequest("GET /Navigation?LookAt.X=200.000 HTTP/1.0\r\n\r\n"));
            // received is read only after Join, so the value written by the peer thread is
            // complete.
            viewer.Join();
            listener.Stop();

            // The query part appears only in WireRequest's text and not in its Url, so its arrival
            // shows that the client writes the request's ToString output.
            Assert.Equal("GET /Navigation?LookAt.X=200.000 HTTP/1.0", received);
            Assert.Equal("OK", response.StatusMessage);
            Assert.Equal(new Version(1, 0), response.Version);
            // ParseHelper.Int32Parse is gated and gives 0.
            Assert.Equal((HttpStatusCode)0, response.StatusCode);
        }

        [Fact]
        public void HttpFactoryParsesAResponseButNoRequestBehindTheGate()
        {
            IHttpFactory factory = GARDETOR.Global.Networking.Http.HttpFactory;

            // The response has a status line, an empty line and a body that has no final line
            // ending.
            IHttpResponse response = factory.CreateResponse(new MemoryStream(Encoding.ASCII.GetBytes("HTTP/1.1 404 Not Found\r\n\r\nbody")));
            Assert.Equal(new Version(1, 1), response.Version);
            Assert.Equal("Not Found", response.StatusMessage);
            // The body comes back with a line ending added after "body".
            Assert.Equal("body" + Environment.NewLine, response.Body);
            Assert.Equal((HttpStatusCode)0, response.StatusCode);

            // Request parsing fails with NullReferenceException, whereas response parsing above
            // succeeds apart from the status code.
            Assert.Throws<NullReferenceException>(() => factory.CreateRequest(new MemoryStream(Encoding.ASCII.GetBytes("GET /a/?x=1&y=2;z HTTP/1.1\r\nHost: h\r\n\r\n"))));
        }

        [Fact]
        public void RemotingServerAndClientRefuseAtTheGate()
        {
            int port = TestSupport.FreePort();
            // Both constructors throw, so no channel is registered and the port stays untouched.
            Assert.Throws<AuthorizationException>(() => new RemotingServer(_bf, "server", RemotingChannelProtocol.Tcp, port, "KomVishServer", "KomVishClient", "KomVish"));
            Assert.Throws<AuthorizationException>(() => new RemotingClient(_bf, "client", RemotingChannelProtocol.Tcp, "127.0.0.1", port, "KomVishServer", "KomVishClient", "KomVish"));
        }

        [Fact]
        public void CommunicationCenterOverTcpRefusesAtTheGate()
        {
            int port = TestSupport.FreePort();
            var factory = new CommunicationCenterIPCFactory(_bf);
            Assert.Throws<AuthorizationException>(() => factory.CreateRemotingIPCServerMode("center", RemotingChannelProtocol.Tcp, "127.0.0.1", port, "KomVishServer", "KomVishClient", "KomVish"));
            Assert.Throws<AuthorizationException>(() => factory.CreateRemotingIPCClientMode("center", RemotingChannelProtocol.Tcp, "127.0.0.1", port, "KomVishServer", "KomVishClient", "KomVish"));
        }

        [Fact]
        public void CommunicationCenterOverWindowMessagesReturnsTheReceiverResults()
        {
            // The form supplies the window handle through which the sender reaches the receiver.
            using (var form = new Form { Text = "KomVishHost" })
            {
                var factory = new CommunicationCenterIPCFactory(_bf);
                // The receiver is given empty names; the sender is given the form's handle and the
                // receiver's name "receiver" as its target.
                ICommunicationCenterIPC receiver = factory.CreateWindowMessagesIPC(form, "receiver", "", "");
                ICommunicationCenterIPC sender = factory.CreateWindowMessagesIPC(form, "sender", form.Handle, "receiver");
                // The receiver answers each message by adding "pong:" plus the message text as a
                // result, and Send returns the collected results as an object array.
                receiver.OnMessageReceived += (message) => message.AddResult("pong:" + message.Message);
                receiver.StartCommunication();

                Assert.True(sender.IsConnected);
                Assert.Equal(new object[] { "pong:ping" }, sender.Send(5, "ping"));

                // Once the receiver stops, the sender must report that it is disconnected and Send
                // must throw InvalidOperationException.
                receiver.StopCommunication(false);
                Assert.False(sender.IsConnected);
                Assert.Throws<InvalidOperationException>(() => sender.Send(5, "ping"));
            }
        }

        [Fact]
        public void FtpReturnsFailureAtTheGateWithoutContactingTheServer()
        {
            // The listener is never used for FTP; it exists so that Pending() can show whether any
            // FTP call tried to connect.
            var server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            string url = "ftp://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port + "/";
            string localFile = Path.GetTempFileName();
            try
            {
                var ftp = new Ftp(_bf) { UsePassive = true };
                string[] directories, files;
                Assert.False(ftp.UploadFile(localFile, url + "a.txt"));
                Assert.False(ftp.GetDirectoryListing(url, out directories, out files));
                // A failed download is reported by an empty string instead of a file path.
                Assert.Equal("", ftp.DownloadFile(url + "a.txt", Path.GetTempPath()));
                Assert.False(ftp.DeleteEntry(url + "a.txt"));
                Assert.False(server.Pending());
            }
            finally
            {
                // The listener is stopped and the temporary file deleted even when an assert
                // fails.
                server.Stop();
                File.Delete(localFile);
            }
        }

        [Fact]
        public void MailReturnsFailureAtTheGateWithoutContactingTheServer()
        {
            var server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            int port = ((IPEndPoint)server.LocalEndpoint).Port;
            try
            {
                var mail = new MailGI(_bf);
                // With the authorization refused, no SMTP client is built and null is returned.
                Assert.Null(mail.GetSmtpClient("127.0.0.1", port, null));
                var recipients = new List<MailGI.MailRecipient> { new MailGI.MailRecipient(new MailAddress("viewer@example.org"), MailGI.MailRecipientType.To) };
                // SendMessage is given an SmtpClient built directly, so the check covers the send
                // path itself; it returns false, and Pending shows that no connection was made.
                Assert.False(mail.SendMessage(new SmtpClient("127.0.0.1", port), new MailAddress("addin@example.org"), recipients, null, "subject", "body", false, 0));
                Assert.False(server.Pending());
            }
            finally
            {
                server.Stop();
            }
        }

        /// <summary>
        /// A request given as its wire text (the factory's requests need the gated property sets).
        /// </summary>
        private class WireRequest : IHttpRequest
        {
            /// <summary>
            /// The raw request text returned by ToString; the other members return fixed values.
            /// </summary>
            private readonly string _text;
            public WireRequest(string text) { _text = text; }
            public HttpRequestMethod RequestMethod { get { return HttpRequestMethod.GET; } }
            public string Url { get { return "/Navigation"; } }
            public IPropertySet UrlParameters { get { return null; } }
            public string Body { get { return ""; } }
            public IPropertySet HeaderFields { get { return null; } }
            public Version Version { get { return new Version(1, 0); } }
            public override string ToString() { return _text; }
        }
    }
}
