using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Desktop.AddIns;
using ESRI.ArcGIS.Geometry;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Threading;
using System.Xml.Linq;

// Stand-in for ArcMap: loads one add-in and does ArcMap's part and no more. It reads the add-in manifest
// Config.esriaddinx beside the add-in DLL, hands the startup object the application as its hook, starts
// the manifest's auto-loaded extensions, creates its buttons and then runs a dispatcher loop on its main
// thread (ArcMap's UI thread). Commands typed on standard input are run on that thread, each doing what a
// user does in ArcMap:
//   click                        update the button, then click it if it is enabled
//   extent                       print the focus map's extent
//   extent XMIN YMIN XMAX YMAX   pan/zoom the focus map to that extent (and redraw it)
//   quit                         shut the extensions and the add-in down and exit (so does the end of input)
// An exception that an add-in call throws is printed (type and message), as ArcMap reports it.
namespace ArcMap
{
    internal static class Program
    {
        #region Fields

        private static AddInEntryPoint _startupObject;
        private static readonly List<Extension> _extensions = new List<Extension>();
        private static readonly List<Button> _buttons = new List<Button>();
        private static readonly MapClass _focusMap = new MapClass { Extent = new EnvelopeClass { XMin = 0, YMin = 0, XMax = 100, YMax = 100 } };

        #endregion

        #region Methods

        [STAThread]
        private static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: ArcMap.exe <path of the add-in DLL>");
                return 2;
            }
            string library = Path.GetFullPath(args[0]);
            string manifestPath = Path.Combine(Path.GetDirectoryName(library), "Config.esriaddinx");
            XElement manifest = XDocument.Load(manifestPath).Root;
            XElement addIn = Element(manifest, "AddIn");
            string ns = (string)addIn.Attribute("namespace");
            Assembly assembly = Assembly.LoadFrom(library);
            Console.WriteLine("add-in {0} {1} ({2})", Value(manifest, "Name"), Value(manifest, "AddInID"), library);

            var hook = new ArcMapApplication(new MxDocument(_focusMap));
            Type startupType = assembly.GetTypes().FirstOrDefault(t => t.IsDefined(typeof(StartupObjectAttribute), false));
            if (startupType != null)
            {
                Call("startup object " + startupType.FullName, () =>
                {
                    _startupObject = (AddInEntryPoint)Activator.CreateInstance(startupType);
                    _startupObject.HostInitialize(hook);
                });
            }
            foreach (XElement e in Elements(addIn, "Extension").Where(e => (bool?)e.Attribute("autoLoad") == true))
            {
                Call("extension " + (string)e.Attribute("id"), () =>
                {
                    var extension = (Extension)Activator.CreateInstance(assembly.GetType(ns + "." + (string)e.Attribute("class"), true));
                    _extensions.Add(extension);
                    extension.HostStartup();
                });
            }
            foreach (XElement e in Elements(addIn, "Button"))
            {
                Call("button " + (string)e.Attribute("id"), () => _buttons.Add((Button)Activator.CreateInstance(assembly.GetType(ns + "." + (string)e.Attribute("class"), true))));
            }
            PrintExtent();
            Console.WriteLine("ready: click | extent [XMIN YMIN XMAX YMAX] | quit");

            // Commands are read on another thread and run on this one, which keeps its dispatcher loop
            // going in between, so the add-in can marshal its map work onto it. Mono's Dispatcher throws
            // NotImplementedException for Invoke and BeginInvokeShutdown from another thread, so each
            // command is queued with BeginInvoke(priority, method, arg) and waited for.
            Dispatcher dispatcher = Dispatcher.CurrentDispatcher;
            var reader = new System.Threading.Thread(() =>
            {
                bool quit = false;
                var done = new System.Threading.AutoResetEvent(false);
                while (!quit)
                {
                    string line = Console.ReadLine() ?? "quit";
                    dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action<string>(l =>
                    {
                        try
                        {
                            quit = Execute(l);
                        }
                        finally
                        {
                            done.Set();
                        }
                    }), line);
                    done.WaitOne();
                }
                dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(dispatcher.InvokeShutdown));
            });
            reader.IsBackground = true;
            reader.Start();
            Dispatcher.Run();
            // ArcMap's process ends with all its threads, including any the add-in left running.
            Environment.Exit(0);
            return 0;
        }

        /// <summary>
        /// Runs one command line; returns true for quit.
        /// </summary>
        private static bool Execute(string line)
        {
            string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            string command = words.Length > 0 ? words[0] : "";
            double[] v = words.Skip(1).Select(w => double.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out double d) ? d : double.NaN).ToArray();
            if (command == "click" && words.Length == 1 && _buttons.Count > 0)
            {
                Button button = _buttons[0];
                Call("OnUpdate", button.HostUpdate);
                if (button.Enabled)
                {
                    Call("OnClick", button.HostClick);
                }
                Console.WriteLine(button.Enabled ? "clicked" : "not enabled");
            }
            else if (command == "extent" && words.Length == 1)
            {
                PrintExtent();
            }
            else if (command == "extent" && v.Length == 4 && !v.Any(double.IsNaN))
            {
                IActiveView activeView = _focusMap;
                activeView.Extent = new EnvelopeClass { XMin = v[0], YMin = v[1], XMax = v[2], YMax = v[3] };
                activeView.Refresh();
                PrintExtent();
            }
            else if (command == "quit" && words.Length == 1)
            {
                foreach (Extension extension in _extensions)
                {
                    Call("OnShutdown", extension.HostShutdown);
                }
                if (_startupObject != null)
                {
                    Call("Shutdown", _startupObject.HostShutdown);
                }
                Console.WriteLine("shut down");
                return true;
            }
            else if (command != "")
            {
                Console.WriteLine("unknown command: {0} (click | extent [XMIN YMIN XMAX YMAX] | quit)", line.Trim());
            }
            return false;
        }

        /// <summary>
        /// Makes one call into the add-in and prints the exception it throws, if any.
        /// </summary>
        private static void Call(string what, Action call)
        {
            try
            {
                call();
            }
            catch (Exception ex)
            {
                if (ex is TargetInvocationException && ex.InnerException != null)
                {
                    ex = ex.InnerException;
                }
                Console.WriteLine("{0} threw {1}: {2}", what, ex.GetType().FullName, ex.Message);
            }
        }

        private static void PrintExtent()
        {
            IEnvelope e = _focusMap.Extent;
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "extent {0:R} {1:R} {2:R} {3:R} refreshes {4}", e.XMin, e.YMin, e.XMax, e.YMax, _focusMap.RefreshCount));
        }

        private static IEnumerable<XElement> Elements(XElement parent, string localName)
        {
            return parent.Descendants().Where(e => e.Name.LocalName == localName);
        }

        private static XElement Element(XElement parent, string localName)
        {
            return Elements(parent, localName).First();
        }

        private static string Value(XElement parent, string localName)
        {
            return Element(parent, localName).Value;
        }

        #endregion
    }
}
