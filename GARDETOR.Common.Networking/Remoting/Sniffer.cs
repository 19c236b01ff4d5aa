using System;
using System.Collections.Generic;
using System.IO;
using GARDETOR.Common.Core;

namespace GARDETOR.Common.Networking.Remoting
{
    /// <summary>
    /// Debug log of the remoting traffic. Used only in debug mode; one instance per log file, which
    /// lies in the debug directory (or in the temp directory when there is none).
    /// </summary>
    internal class Sniffer
    {
        #region Fields (4)

        private static Dictionary<string, Sniffer> _instances = new Dictionary<string, Sniffer>(StringComparer.OrdinalIgnoreCase);

        private IBasicFrame _basicFrame;
        private string _logFilePath;
        private object _logLock = new object();

        #endregion Fields

        #region Constructors (1)

        private Sniffer(string logFilePath, IBasicFrame bf)
        {
            _logFilePath = logFilePath;
            _basicFrame = bf;
        }

        #endregion Constructors

        #region Methods (2)

        /// <summary>
        /// Returns the sniffer of the given log file, created on first use.
        /// </summary>
        /// <param name="logFileName">The file name of the log.</param>
        /// <param name="bf">Die Klasse <see cref="IBasicFrame"/>; its exception handler logs write errors.</param>
        public static Sniffer getInstance(string logFileName, IBasicFrame bf)
        {
            lock (_instances)
            {
                Sniffer sniffer;
                if (!_instances.TryGetValue(logFileName, out sniffer))
                {
                    string directory = (DebugMode.DebugDirectory != null) ? DebugMode.DebugDirectory.RawPath : Path.GetTempPath();
                    sniffer = new Sniffer(Path.Combine(directory, logFileName), bf);
                    _instances.Add(logFileName, sniffer);
                }
                return sniffer;
            }
        }

        /// <summary>
        /// Appends a line with time and thread to the log.
        /// </summary>
        /// <param name="text">The text to log.</param>
        public void log(string text)
        {
            lock (_logLock)
            {
                try
                {
                    File.AppendAllText(_logFilePath, string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}{3}", DateTime.Now, System.Threading.Thread.CurrentThread.ManagedThreadId, text, Environment.NewLine));
                }
                catch (Exception ex)
                {
                    _basicFrame.EH.LogException(ex);
                }
            }
        }

        #endregion Methods
    }
}
