// The ArcGIS Pro stand-in host program: ArcGISPro.exe <add-in assembly> <Config.daml>.
// Its main thread is Pro's user interface thread: it runs a dispatcher loop, loads the add-in on it
// and executes the commands typed on standard input one by one on it. quit (or the end of the input)
// asks the module CanUnload and ends the process.
// Mono's Dispatcher runs operations queued with BeginInvoke(priority, method) and ends a pushed frame
// whose Continue is cleared; its Invoke from another thread does not return, so the host queues each
// command and waits for it itself.
using System;
using System.Threading;
using System.Windows.Threading;

using ArcGIS.Core.Geometry;

namespace ArcGISPro
{
    /// <summary>
    /// Entry point of the host.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// The extent the map view opens with: the whole world in degrees.
        /// </summary>
        private static readonly Envelope StartExtent = EnvelopeBuilder.CreateEnvelope(-180, -90, 180, 90);

        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: ArcGISPro.exe <add-in assembly> <Config.daml>");
                return 2;
            }

            ProApplication application = new ProApplication(Console.Out);
            Dispatcher dispatcher = Dispatcher.CurrentDispatcher;
            DispatcherFrame mainLoop = new DispatcherFrame();
            int exitCode = 0;

            dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
            {
                try
                {
                    application.Start(args[0], args[1], StartExtent);
                }
                catch (Exception ex)
                {
                    Console.WriteLine($"the add-in could not be loaded: {ex}");
                    exitCode = 1;
                    mainLoop.Continue = false;
                    return;
                }
                new Thread(() => ReadCommands(application, dispatcher, mainLoop)) { IsBackground = true, Name = "stdin" }.Start();
            }));
            Dispatcher.PushFrame(mainLoop);

            // ArcGIS Pro ends with its process, whatever threads an add-in has left running.
            Environment.Exit(exitCode);
            return exitCode;
        }

        /// <summary>
        /// Reads the commands from standard input and executes each on the main thread, one after the other.
        /// </summary>
        private static void ReadCommands(ProApplication application, Dispatcher dispatcher, DispatcherFrame mainLoop)
        {
            using (AutoResetEvent executed = new AutoResetEvent(false))
            {
                string line;
                do
                {
                    line = Console.In.ReadLine();
                    string commandLine = line ?? "quit";
                    dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                    {
                        if (!application.Execute(commandLine))
                            mainLoop.Continue = false;
                        executed.Set();
                    }));
                    executed.WaitOne();
                }
                while (line != null);
            }
        }
    }
}
