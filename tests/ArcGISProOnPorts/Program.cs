// Test helper: ArcGISProOnPorts.exe <port incoming> <port outgoing> <add-in assembly> <Config.daml>.
// Loads the KomVish Pro add-in, sets the static PortIncoming (the viewer's port) and PortOutgoing (the
// add-in's server) of GARDETOR.Global.KomVish_GIS_AddIn, then runs the ArcGIS Pro stand-in host with
// the add-in and its Config.daml, as `ArcGISPro.exe <add-in assembly> <Config.daml>` does. The host
// loads the same assembly (LoadFrom with the same path), so its module starts on these ports.
using System;
using System.Globalization;
using System.Reflection;

namespace GARDETOR.Tests
{
    /// <summary>
    /// Entry point of the helper.
    /// </summary>
    public static class ArcGISProOnPorts
    {
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length != 4)
            {
                Console.Error.WriteLine("usage: ArcGISProOnPorts.exe <port incoming> <port outgoing> <add-in assembly> <Config.daml>");
                return 2;
            }

            Type addIn = Assembly.LoadFrom(args[2]).GetType("GARDETOR.Global.KomVish_GIS_AddIn", true);
            addIn.GetProperty("PortIncoming").SetValue(null, int.Parse(args[0], CultureInfo.InvariantCulture));
            addIn.GetProperty("PortOutgoing").SetValue(null, int.Parse(args[1], CultureInfo.InvariantCulture));

            return ArcGISPro.Program.Main(new[] { args[2], args[3] });
        }
    }
}
