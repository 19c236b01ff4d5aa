using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace GARDETOR.Tests
{
    /// <summary>
    /// One test a job of the KomVish ArcMap add-in (003), run as the ArcMap stand-in host starts it: in a
    /// child process (ArcMapOnPorts.exe, which sets the add-in's ports and runs ArcMap.exe), on free ports.
    /// The add-in's exception handler shows a WPF message box, which Mono cannot load, and the
    /// authorization gate refuses in these builds; the tests show what the code does there.
    /// </summary>
    public class ArcMapAddInTests
    {
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(30);
        private const string WpfMissing = "System.IO.FileNotFoundException: Could not load file or assembly 'PresentationFramework";

        [Fact]
        public void StartServesOnPortOutgoingUntilQuit()
        {
            int[] ports = FreePorts(2);
            using (var host = new ArcMapHost(ports[0], ports[1]))
            {
                Assert.True(host.WaitFor("ready:"), host.Output);
                Assert.True(Until(() => IsListening(ports[1])), host.Output);

                host.Send("quit");
                Assert.True(host.WaitForExit(), host.Output);
                Assert.Contains("shut down", host.Output);
                Assert.Equal(0, host.ExitCode);
                Assert.False(IsListening(ports[1]));
                var refused = Assert.Throws<SocketException>(() => new TcpClient("127.0.0.1", ports[1]).Close());
                Assert.Equal(SocketError.ConnectionRefused, refused.SocketErrorCode);
            }
        }

        [Fact]
        public void ZoomRequestReachesTheServerWhichStopsAtTheGateAndEndsArcMap()
        {
            int[] ports = FreePorts(2);
            using (var host = new ArcMapHost(ports[0], ports[1]))
            {
                Assert.True(host.WaitFor("ready:"), host.Output);
                Assert.True(Until(() => IsListening(ports[1])), host.Output);

                // The request parser's method table is null behind the gate, so parsing throws; the
                // exception handler's WPF message box cannot load and ends the process without a reply.
                using (var viewer = new TcpClient("127.0.0.1", ports[1]))
                {
                    byte[] request = Encoding.ASCII.GetBytes("GET /geoapi/?fReq=zoomRect&left=100&top=150&right=300&bottom=50 HTTP/1.0\r\n\r\n");
                    NetworkStream stream = viewer.GetStream();
                    stream.Write(request, 0, request.Length);
                    stream.ReadTimeout = (int)Timeout.TotalMilliseconds;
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
            int[] ports = FreePorts(2);
            var viewer = new TcpListener(IPAddress.Loopback, ports[0]);
            viewer.Start();
            try
            {
                using (var host = new ArcMapHost(ports[0], ports[1]))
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

        private static int[] FreePorts(int count)
        {
            var listeners = Enumerable.Range(0, count).Select(i => new TcpListener(IPAddress.Loopback, 0)).ToArray();
            foreach (var listener in listeners)
            {
                listener.Start();
            }
            int[] ports = listeners.Select(l => ((IPEndPoint)l.LocalEndpoint).Port).ToArray();
            foreach (var listener in listeners)
            {
                listener.Stop();
            }
            return ports;
        }

        private static bool IsListening(int port)
        {
            return IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners().Any(e => e.Port == port);
        }

        private static bool Until(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.Elapsed > Timeout)
                {
                    return false;
                }
                Thread.Sleep(50);
            }
            return true;
        }

        /// <summary>
        /// The ArcMap stand-in host with the add-in, started on the given ports by ArcMapOnPorts.exe;
        /// commands go to its standard input, its output (both streams) is collected.
        /// </summary>
        private sealed class ArcMapHost : IDisposable
        {
            private readonly Process _process;
            private readonly StringBuilder _output = new StringBuilder();

            public ArcMapHost(int portIncoming, int portOutgoing)
            {
                string directory = Path.GetDirectoryName(typeof(ArcMapAddInTests).Assembly.Location);
                _process = new Process
                {
                    StartInfo = new ProcessStartInfo("mono", string.Format("\"{0}\" {1} {2} \"{3}\"", Path.Combine(directory, "ArcMapOnPorts.exe"), portIncoming, portOutgoing, Path.Combine(directory, "KomVish_ArcMap_AddIn.dll")))
                    {
                        UseShellExecute = false,
                        RedirectStandardInput = true,
                        RedirectStandardOutput = true,
                        RedirectStandardError = true,
                    },
                };
                _process.OutputDataReceived += (s, e) => Append(e.Data);
                _process.ErrorDataReceived += (s, e) => Append(e.Data);
                _process.Start();
                _process.BeginOutputReadLine();
                _process.BeginErrorReadLine();
            }

            public string Output
            {
                get
                {
                    lock (_output)
                    {
                        return _output.ToString();
                    }
                }
            }

            public int ExitCode => _process.ExitCode;

            public void Send(string command)
            {
                _process.StandardInput.WriteLine(command);
                _process.StandardInput.Flush();
            }

            public bool WaitFor(string text)
            {
                return Until(() => Output.Contains(text));
            }

            public bool WaitForExit()
            {
                if (!_process.WaitForExit((int)Timeout.TotalMilliseconds))
                {
                    return false;
                }
                _process.WaitForExit();
                return true;
            }

            public void Dispose()
            {
                if (!_process.HasExited)
                {
                    _process.Kill();
                    _process.WaitForExit();
                }
                _process.Dispose();
            }

            private void Append(string line)
            {
                if (line != null)
                {
                    lock (_output)
                    {
                        _output.AppendLine(line);
                    }
                }
            }
        }
    }
}
