// Test helper: ArcMapOnPorts.exe <port incoming> <port outgoing> <add-in assembly>.
// Loads the KomVish ArcMap add-in, sets the static PortIncoming (the viewer's port) and PortOutgoing (the
// add-in's server) of GARDETOR.Global.KomVish_ArcMap_AddIn, then runs the ArcMap stand-in host with the
// add-in, as `ArcMap.exe <add-in assembly>` does. The host loads the same assembly (LoadFrom with the same
// path), so its extension starts on these ports.
using System;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace GARDETOR.Tests
{
    /// <summary>
    /// Entry point of the helper.
    /// </summary>
    public static class ArcMapOnPorts
    {
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length != 3)
            {
                Console.Error.WriteLine("usage: ArcMapOnPorts.exe <port incoming> <port outgoing> <add-in assembly>");
                return 2;
            }

            string library = Path.GetFullPath(args[2]);
            Type addIn = Assembly.LoadFrom(library).GetType("GARDETOR.Global.KomVish_ArcMap_AddIn", true);
            addIn.GetProperty("PortIncoming").SetValue(null, int.Parse(args[0], CultureInfo.InvariantCulture));
            addIn.GetProperty("PortOutgoing").SetValue(null, int.Parse(args[1], CultureInfo.InvariantCulture));

            // The host's Main is private; it is the entry point of ArcMap.exe.
            return (int)Assembly.Load("ArcMap").EntryPoint.Invoke(null, new object[] { new[] { library } });
        }
    }
}
