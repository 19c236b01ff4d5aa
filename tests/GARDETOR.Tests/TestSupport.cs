/*
 * Helpers shared by the test classes: temp folders, free loopback ports, polling against one
 * common timeout, STA threads for WinForms, and HostProcess, which runs a child program, sends it
 * commands on standard input and gathers both output streams into one buffer that tests read while
 * the child runs. WaitUntil, HostProcess.WaitFor, WaitForExit and the socket read timeout of the
 * add-in tests all use Timeout.
 */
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
    /// What several test classes need: temp folders, free ports, waiting, a WinForms thread.
    /// </summary>
    internal static class TestSupport
    {
        /// <summary>
        /// The upper bound for each wait on a condition, the host's output or its exit.
        /// </summary>
        public static readonly TimeSpan Timeout = TimeSpan.FromSeconds(30);

        public static string NewTempDirectory()
        {
            // A GUID in the name keeps folders distinct; the caller deletes the folder.
            string path = Path.Combine(Path.GetTempPath(), "gardetor-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>Ports on the loopback that were free at the call, all different.</summary>
        public static int[] FreePorts(int count)
        {
            // Port 0 lets the system choose; all listeners are started before any stops, so the
            // chosen ports differ. Once stopped, another process could still take a port before
            // the test uses it.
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

        public static int FreePort()
        {
            return FreePorts(1)[0];
        }

        public static bool IsListening(int port)
        {
            // Looks at the system's whole table of listening TCP endpoints, on any address, so it
            // turns true once the child binds the port.
            return IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners().Any(e => e.Port == port);
        }

        /// <summary>True as soon as the condition holds, false if it does not within the timeout.</summary>
        public static bool WaitUntil(Func<bool> condition)
        {
            // A condition true at once returns without sleeping; otherwise it is polled every 50
            // ms, about 600 times in 30 seconds, before giving up.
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

        /// <summary>Runs the action on a thread of its own (STA, as WinForms wants) and rethrows what it throws.</summary>
        public static void RunUI(Action action)
        {
            // The exception is carried out of the thread in this variable; Join makes the write
            // visible to this thread.
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                try { action(); }
                catch (Exception e) { error = e; }
            });
            // The apartment state has to be set before Start.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // 60 seconds, twice Timeout; if the thread is still running the assertion fails and
            // the thread is left running.
            Assert.True(thread.Join(60000), "the screen did not close");
            if (error != null)
            {
                // The original exception stays as the inner exception, so its stack trace is kept.
                throw new Exception("UI thread: " + error.Message, error);
            }
        }
    }

    /// <summary>
    /// A host program in a process of its own: commands go to its standard input, its output (both
    /// streams) is collected.
    /// </summary>
    internal sealed class HostProcess : IDisposable
    {
        private readonly Process _process;
        private readonly StringBuilder _output = new StringBuilder();

        public HostProcess(ProcessStartInfo startInfo)
        {
            // Redirecting the streams requires UseShellExecute to be false.
            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardInput = true;
            startInfo.RedirectStandardOutput = true;
            startInfo.RedirectStandardError = true;
            _process = new Process { StartInfo = startInfo };
            // Both handlers write into the same builder from thread-pool threads, hence the lock
            // in Append and in Output.
            _process.OutputDataReceived += (s, e) => Append(e.Data);
            _process.ErrorDataReceived += (s, e) => Append(e.Data);
            _process.Start();
            // The asynchronous reads can only begin after Start.
            _process.BeginOutputReadLine();
            _process.BeginErrorReadLine();
        }

        public string Output
        {
            get
            {
                // Locks the same object as Append, so the snapshot never sees a half-written line.
                lock (_output)
                {
                    return _output.ToString();
                }
            }
        }

        public int ExitCode => _process.ExitCode;

        public bool HasExited => _process.HasExited;

        public void Send(string command)
        {
            // Flushing makes the child see the command at once instead of when the buffer fills.
            _process.StandardInput.WriteLine(command);
            _process.StandardInput.Flush();
        }

        public bool WaitFor(string text)
        {
            // Searches all output so far, so text printed before the call also counts.
            return TestSupport.WaitUntil(() => Output.Contains(text));
        }

        public bool WaitForExit()
        {
            if (!_process.WaitForExit((int)TestSupport.Timeout.TotalMilliseconds))
            {
                return false;
            }
            // After a timed wait succeeds, the wait without a timeout also waits for the
            // redirected asynchronous output to be read to its end, so Output is complete when
            // this returns true.
            _process.WaitForExit();
            return true;
        }

        public void Dispose()
        {
            // Kills a child still running, for example after a failed assertion, so no process
            // outlives the test.
            if (!_process.HasExited)
            {
                _process.Kill();
                _process.WaitForExit();
            }
            _process.Dispose();
        }

        private void Append(string line)
        {
            // A null line marks the end of a stream and is not added.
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
