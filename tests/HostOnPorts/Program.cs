// Test helper: HostOnPorts.exe <host> <ports type> <port incoming> <port outgoing> <add-in assembly> [host arguments].
// Loads the stand-in host <host> (ArcMap, ArcGISPro) and the add-in, sets the static PortIncoming (the viewer's
// port) and PortOutgoing (the add-in's server) of the add-in's type <ports type>, then runs the host with
// `<add-in assembly> [host arguments]`, as `<host>.exe <add-in assembly> [host arguments]` does. The host loads
// the same assembly (LoadFrom with the same path), so the add-in starts on these ports.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace GARDETOR.Tests
{
    /// <summary>
    /// Entry point of the helper.
    /// </summary>
    public static class HostOnPorts
    {
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length < 5)
            {
                Console.Error.WriteLine("usage: HostOnPorts.exe <host> <ports type> <port incoming> <port outgoing> <add-in assembly> [host arguments]");
                return 2;
            }

            Assembly host = Assembly.Load(args[0]);
            string[] hostArguments = args.Skip(4).ToArray();
            hostArguments[0] = Path.GetFullPath(hostArguments[0]);
            Type addIn = Assembly.LoadFrom(hostArguments[0]).GetType(args[1], true);
            addIn.GetProperty("PortIncoming").SetValue(null, int.Parse(args[2], CultureInfo.InvariantCulture));
            addIn.GetProperty("PortOutgoing").SetValue(null, int.Parse(args[3], CultureInfo.InvariantCulture));

            return (int)host.EntryPoint.Invoke(null, new object[] { hostArguments });
        }
    }
}
