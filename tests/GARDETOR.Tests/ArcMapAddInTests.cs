using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Xunit;

namespace GARDETOR.Tests
{
    /// <summary>
    /// One test a job of the KomVish ArcMap add-in (003), run as the ArcMap stand-in host starts it: in a
    /// child process (HostOnPorts.exe, which sets the add-in's ports and runs ArcMap.exe), on free ports.
    /// The add-in's exception handler shows a WPF message box, which Mono cannot load, and the
    /// authorization gate refuses in these builds; the tests show what the code does there.
    /// </summary>
    public class ArcMapAddInTests
    {
        private const string WpfMissing = "System.IO.FileNotFoundException: Could not load file or assembly 'PresentationFramework";

        [Fact]
        public void StartServesOnPortOutgoingUntilQuit()
        {
            int[] ports = TestSupport.FreePorts(2);
            using (var host = StartArcMap(ports[0], ports[1]))
            {
                Assert.True(host.WaitFor("ready:"), host.Output);
                Assert.True(TestSupport.WaitUntil(() => TestSupport.IsListening(ports[1])), host.Output);

                host.Send("quit");
                Assert.True(host.WaitForExit(), host.Output);
                Assert.Contains("shut down", host.Output);
                Assert.Equal(0, host.ExitCode);
                Assert.False(TestSupport.IsListening(ports[1]));
                var refused = Assert.Throws<SocketException>(() => new TcpClient("127.0.0.1", ports[1]).Close());
                Assert.Equal(SocketError.ConnectionRefused, refused.SocketErrorCode);
            }
        }

        [Fact]
        public void ZoomRequestReachesTheServerWhichStopsAtTheGateAndEndsArcMap()
        {
            int[] ports = TestSupport.FreePorts(2);
            using (var host = StartArcMap(ports[0], ports[1]))
            {
                Assert.True(host.WaitFor("ready:"), host.Output);
                Assert.True(TestSupport.WaitUntil(() => TestSupport.IsListening(ports[1])), host.Output);

                // The request parser's method table is null behind the gate, so parsing throws; the
                // exception handler's WPF message box cannot load and ends the process without a reply.
                using (var viewer = new TcpClient("127.0.0.1", ports[1]))
                {
                    byte[] request = Encoding.ASCII.GetBytes("GET /geoapi/?fReq=zoomRect&left=100&top=150&right=300&bottom=50 HTTP/1.0\r\n\r\n");
                    NetworkStream stream = viewer.GetStream();
                    stream.Write(request, 0, request.Length);
                    stream.ReadTimeout = (int)TestSupport.Timeout.TotalMilliseconds;
                    Assert.Equal("", new StreamReader(stream, Encoding.ASCII).ReadToEnd());
                }
                Assert.True(host.WaitForExit(), host.Output);
                Assert.NotEqual(0, host.ExitCode);
                Assert.Contains(WpfMissing, host.Output);
                Assert.Contains("HttpServerTCP.ProcessHttpRequest", host.Output);
            }
        }

        [Fact]
        public void ButtonStopsAtTheGateAndSendsTheViewerNothing()
        {
            int[] ports = TestSupport.FreePorts(2);
            var viewer = new TcpListener(IPAddress.Loopback, ports[0]);
            viewer.Start();
            try
            {
                using (var host = StartArcMap(ports[0], ports[1]))
                {
                    Assert.True(host.WaitFor("ready:"), host.Output);

                    // The button is enabled (the hook is the application); its URL parameter set is
                    // null behind the gate, and the handler's WPF message box cannot load.
                    host.Send("click");
                    Assert.True(host.WaitFor("clicked"), host.Output);
                    Assert.Contains("OnClick threw " + WpfMissing, host.Output);
                    Assert.False(viewer.Pending());

                    host.Send("quit");
                    Assert.True(host.WaitForExit(), host.Output);
                    Assert.Equal(0, host.ExitCode);
                }
            }
            finally
            {
                viewer.Stop();
            }
        }

        /// <summary>
        /// The ArcMap stand-in host with the add-in, started on the given ports by HostOnPorts.exe.
        /// </summary>
        private static HostProcess StartArcMap(int portIncoming, int portOutgoing)
        {
            string directory = Path.GetDirectoryName(typeof(ArcMapAddInTests).Assembly.Location);
            return new HostProcess(new ProcessStartInfo("mono", string.Format("\"{0}\" ArcMap GARDETOR.Global.KomVish_ArcMap_AddIn {1} {2} \"{3}\"", Path.Combine(directory, "HostOnPorts.exe"), portIncoming, portOutgoing, Path.Combine(directory, "KomVish_ArcMap_AddIn.dll"))));
        }
    }
}
