using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Xunit;

namespace GARDETOR.Tests
{
    /// <summary>
    /// One test a job of the KomVish ArcGIS Pro add-in (007), run as the README starts it: the ArcGIS Pro
    /// stand-in host in a process of its own (through HostOnPorts.exe, which sets the add-in's ports
    /// to free ones first), commands on its standard input, the viewer's requests over TCP. A child
    /// process, because the add-in's server thread runs until the module unloads and an exception that reaches the add-in's
    /// exception handler ends the process under Mono (its WPF message box cannot load PresentationFramework).
    /// Mono traces each NullReferenceException, which shows where the authorization gate stops the path.
    /// </summary>
    public class ArcGISProAddInTests
    {
        private const string ModuleLoaded = "module KomVish_ArcGISPro_AddIn_Module loaded, Initialize returned True";
        private const string NoWpf = "Could not load file or assembly 'PresentationFramework";

        [Fact]
        public void FirstClickLoadsTheModuleWhichOpensTheServerAndCleansTheTempFolderQuitClosesIt()
        {
            string temp = TestSupport.NewTempDirectory();
            string leftover = Path.Combine(temp, "KomVish_AddIn", Guid.NewGuid().ToString("B"));
            Directory.CreateDirectory(leftover);
            File.WriteAllText(Path.Combine(leftover, "old.shp"), "");
            int serverPort = TestSupport.FreePort();

            using (HostProcess pro = StartPro(TestSupport.FreePort(), serverPort, temp))
            {
                Assert.DoesNotContain(ModuleLoaded, pro.Output);
                Assert.True(Directory.Exists(leftover));

                LoadModuleByClick(pro);
                Assert.False(Directory.Exists(leftover));
                Assert.True(TestSupport.WaitUntil(() => TestSupport.IsListening(serverPort)));

                pro.Send("quit");
                Assert.Equal(0, WaitForExit(pro));
            }
            Assert.False(TestSupport.IsListening(serverPort));
        }

        [Fact]
        public void ZoomRequestStopsAtTheGateInTheRequestParser()
        {
            int serverPort = TestSupport.FreePort();
            using (HostProcess pro = StartPro(TestSupport.FreePort(), serverPort, TestSupport.NewTempDirectory()))
            {
                LoadModuleByClick(pro);
                Assert.True(TestSupport.WaitUntil(() => TestSupport.IsListening(serverPort)));

                Assert.Equal("", HttpGet(serverPort, "/geoapi/?fReq=zoomRect&left=100&top=150&right=300&bottom=50"));
                Assert.NotEqual(0, WaitForExit(pro));
                AssertRefusedInTheParserThenNoWpf(pro.Output);
            }
        }

        [Fact]
        public void SelectionRequestStopsAtTheGateInTheRequestParser()
        {
            string temp = TestSupport.NewTempDirectory();
            string shapefile = WriteShapefile(Path.Combine(TestSupport.NewTempDirectory(), "x"));
            int serverPort = TestSupport.FreePort();
            using (HostProcess pro = StartPro(TestSupport.FreePort(), serverPort, temp))
            {
                LoadModuleByClick(pro);
                Assert.True(TestSupport.WaitUntil(() => TestSupport.IsListening(serverPort)));

                Assert.Equal("", HttpGet(serverPort, "/selection/?filename=" + shapefile));
                Assert.NotEqual(0, WaitForExit(pro));
                AssertRefusedInTheParserThenNoWpf(pro.Output);
            }
            Assert.False(Directory.Exists(Path.Combine(temp, "KomVish_AddIn")));
        }

        [Fact]
        public void ButtonStopsAtTheGateWhenBuildingTheViewersRequest()
        {
            TcpListener viewer = new TcpListener(IPAddress.Loopback, 0);
            viewer.Start();
            try
            {
                using (HostProcess pro = StartPro(((IPEndPoint)viewer.LocalEndpoint).Port, TestSupport.FreePort(), TestSupport.NewTempDirectory()))
                {
                    LoadModuleByClick(pro);

                    string output = pro.Output;
                    Assert.True(output.IndexOf(ModuleLoaded) < output.IndexOf("OnClick threw"));
                    Assert.Contains("at GARDETOR.KomVish_GIS_AddIn.HTTPRequestHelper.GenerateHttpRequest", output);
                    Assert.Contains("KomVish_ArcGISPro_AddIn.ShowCurrentViewInKomVish.OnClick threw System.IO.FileNotFoundException: " + NoWpf, output);
                    Assert.Contains("at GARDETOR.Common.Core.MsgBoxExceptionHandler.HandleException", output);
                    Assert.False(viewer.Pending());

                    pro.Send("quit");
                    Assert.Equal(0, WaitForExit(pro));
                }
            }
            finally
            {
                viewer.Stop();
            }
        }

        /// <summary>
        /// The refused EnumToDictionary leaves HttpFactory without its method table, so parsing the request
        /// line throws; the server hands that to the add-in's exception handler, whose WPF message box
        /// cannot load, and that exception ends the process on the connection's thread.
        /// </summary>
        private static void AssertRefusedInTheParserThenNoWpf(string output)
        {
            Assert.Contains("at GARDETOR.Common.Networking.Http.HttpFactory.ParseHttpRequestMethod", output);
            Assert.Contains("Unhandled Exception:", output);
            Assert.Contains("System.IO.FileNotFoundException: " + NoWpf, output);
            Assert.Contains("at GARDETOR.Common.Core.MsgBoxExceptionHandler.HandleException", output);
            Assert.Contains("at GARDETOR.Common.Networking.Http.HttpServerTCP.ProcessHttpRequest", output);
        }

        /// <summary>
        /// Sends a GET request as curl does and returns the reply, or what came before the connection closed.
        /// </summary>
        private static string HttpGet(int port, string pathAndQuery)
        {
            using (TcpClient client = new TcpClient("127.0.0.1", port))
            using (NetworkStream stream = client.GetStream())
            {
                byte[] request = Encoding.ASCII.GetBytes($"GET {pathAndQuery} HTTP/1.1\r\nHost: 127.0.0.1:{port}\r\n\r\n");
                stream.Write(request, 0, request.Length);
                stream.ReadTimeout = 30000;
                MemoryStream reply = new MemoryStream();
                try
                {
                    stream.CopyTo(reply);
                }
                catch (IOException)
                {
                }
                return Encoding.ASCII.GetString(reply.ToArray());
            }
        }

        /// <summary>
        /// Writes a point shapefile of two points, (10 20) and (30 50): main file, index and dBASE table.
        /// </summary>
        private static string WriteShapefile(string basePath)
        {
            double[][] points = { new[] { 10.0, 20.0 }, new[] { 30.0, 50.0 } };
            byte[] shp = ShapefileHeader(50 + 14 * points.Length, 10, 20, 30, 50);
            byte[] shx = ShapefileHeader(50 + 4 * points.Length, 10, 20, 30, 50);
            for (int i = 0; i < points.Length; i++)
            {
                shx = shx.Concat(BigEndian(50 + 14 * i)).Concat(BigEndian(10)).ToArray();
                shp = shp.Concat(BigEndian(i + 1)).Concat(BigEndian(10)).Concat(BitConverter.GetBytes(1))
                    .Concat(BitConverter.GetBytes(points[i][0])).Concat(BitConverter.GetBytes(points[i][1])).ToArray();
            }
            File.WriteAllBytes(basePath + ".shp", shp);
            File.WriteAllBytes(basePath + ".shx", shx);

            MemoryStream dbf = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(dbf);
            writer.Write(new byte[] { 3, 124, 1, 1 });
            writer.Write(points.Length);
            writer.Write((short)(32 + 32 + 1));
            writer.Write((short)(1 + 5));
            writer.Write(new byte[20]);
            writer.Write(Encoding.ASCII.GetBytes("ID".PadRight(11, '\0') + "N"));
            writer.Write(new byte[4]);
            writer.Write(new byte[] { 5, 0 });
            writer.Write(new byte[14]);
            writer.Write((byte)0x0D);
            for (int i = 0; i < points.Length; i++)
                writer.Write(Encoding.ASCII.GetBytes(" " + (i + 1).ToString().PadLeft(5)));
            writer.Write((byte)0x1A);
            writer.Flush();
            File.WriteAllBytes(basePath + ".dbf", dbf.ToArray());
            return basePath + ".shp";
        }

        private static byte[] ShapefileHeader(int lengthInWords, double xMin, double yMin, double xMax, double yMax)
        {
            return BigEndian(9994).Concat(new byte[20]).Concat(BigEndian(lengthInWords))
                .Concat(BitConverter.GetBytes(1000)).Concat(BitConverter.GetBytes(1))
                .Concat(new[] { xMin, yMin, xMax, yMax, 0, 0, 0, 0 }.SelectMany(BitConverter.GetBytes)).ToArray();
        }

        private static byte[] BigEndian(int value)
        {
            return Enumerable.Reverse(BitConverter.GetBytes(value)).ToArray();
        }

        /// <summary>
        /// The ArcGIS Pro stand-in host with the add-in, in a process of its own (through
        /// HostOnPorts.exe, on the given ports), whose temp folder is the given one; returned once its
        /// map view is open.
        /// </summary>
        private static HostProcess StartPro(int portIncoming, int portOutgoing, string tempDirectory)
        {
            string binDirectory = Path.GetDirectoryName(typeof(ArcGISProAddInTests).Assembly.Location);
            string configuration = new DirectoryInfo(binDirectory).Parent.Name;
            string root = binDirectory;
            while (!File.Exists(Path.Combine(root, "GARDETOR.sln")))
                root = Path.GetDirectoryName(root);

            ProcessStartInfo startInfo = new ProcessStartInfo("mono")
            {
                Arguments = string.Join(" ", "--trace=E:System.NullReferenceException",
                    Quote(Path.Combine(binDirectory, "HostOnPorts.exe")), "ArcGISPro", "GARDETOR.Global.KomVish_GIS_AddIn",
                    portIncoming, portOutgoing,
                    Quote(Path.Combine(root, "KomVish_ArcGISPro_AddIn", "bin", configuration, "net48", "KomVish_ArcGISPro_AddIn.dll")),
                    Quote(Path.Combine(root, "KomVish_ArcGISPro_AddIn", "Config.daml"))),
                WorkingDirectory = root,
            };
            startInfo.EnvironmentVariables["TMPDIR"] = tempDirectory;

            HostProcess host = new HostProcess(startInfo);
            if (!TestSupport.WaitUntil(() => host.Output.Contains("map view open") || host.HasExited))
                throw new TimeoutException("the host did not start: " + host.Output);
            return host;
        }

        /// <summary>
        /// The first click: the host loads the module (Config.daml's autoLoad is false), then the button's
        /// OnClick stops at the gate.
        /// </summary>
        private static void LoadModuleByClick(HostProcess pro)
        {
            pro.Send("click");
            Assert.True(TestSupport.WaitUntil(() => pro.Output.Contains("OnClick threw")), "no click: " + pro.Output);
            Assert.Contains(ModuleLoaded, pro.Output);
        }

        /// <summary>
        /// Waits for the host's end and returns its exit code.
        /// </summary>
        private static int WaitForExit(HostProcess host)
        {
            Assert.True(host.WaitForExit(), "the host did not end: " + host.Output);
            return host.ExitCode;
        }

        private static string Quote(string path)
        {
            return "\"" + path + "\"";
        }
    }
}
