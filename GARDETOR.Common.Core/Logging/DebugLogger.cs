using System;
using System.Runtime.CompilerServices;
using GARDETOR.Common.Core.FileSystem;

namespace GARDETOR.Common.Core.Logging {
    /// <summary>
    /// Logs only when DebugMode is on. When it is off, every call returns at once and no file is
    /// created.
    /// </summary>
    public class DebugLogger : ILogger, IDisposable {
        private bool timeStamp;
        private bool enabled;
        
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="DebugLogger"/> Klasse.
        /// </summary>
        /// <param name="timeStamp"><code>true</code>wenn vor jedem Schreibvorgang der Zeitstempel mit ausgegeben werden soll, <code>false</code> wenn dieser nicht ausgegeben werden soll.</param>
        public DebugLogger(bool timeStamp) : this(string.Empty, timeStamp) {
        }
        
        /// <summary>
        /// Default file name used inside DebugDirectory when an empty path is given.
        /// </summary>
        private string _debugLoggerFileNameStandard = "79log.txt";
        private object secureLogLock = new object();
        private IFilePath _loggerFilePath;
        private ILogger _logger;
        
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="DebugLogger"/> Klasse.
        /// </summary>
        /// <param name="filePath">TextDateipfad an welchen geloggt werden soll. Falls "" dann wird der Textdateipfad in das debugDirectory gelogt mit dem Standardnamen _debugLoggerFileNameStandard</param>
        /// <param name="timeStamp"><code>true</code>wenn vor jedem Schreibvorgang der Zeitstempel mit ausgegeben werden soll, <code>false</code> wenn dieser nicht ausgegeben werden soll.</param>
        public DebugLogger(string filePath, bool timeStamp) { 
            this.enabled = DebugMode.IsDebugMode;
            // Returning early leaves _logger null, so every logging method checks enabled before
            // it uses _logger.
            if (!this.enabled) return;
            
            this.timeStamp = timeStamp;

            if (filePath.Equals("")) {
                _loggerFilePath = DebugMode.DebugDirectory.AppendFilePath(_debugLoggerFileNameStandard);
            } else {
                _loggerFilePath = Global.Core.FileSystem.PathFactory.CreateFilePath(filePath);
            }
            
            // Uses the next file name that can be opened, so another process holding the file does
            // not block debug logging.
            _logger = LoggerFactory.CreateTextFileLogger(_loggerFilePath, FileOperationFactory.CreateUseNextOpenableFileName(FileAccessGI.ReadWrite, FileShareGI.Read, true));
            _logger.AutoFlush = true;
        }
        
        /// <summary>
        /// The finalizer disposes the inner logger, so the file handle is released even without
        /// Dispose.
        /// </summary>
        ~DebugLogger() {
            this.Dispose();
        }
        
        public void Dispose() {
            if (_logger != null) {
                _logger.Dispose();
                _logger = null;
            }
        }

        /// <summary>
        /// Ruft den Wert ab, der festlegt, ob der Loganzeiger automatisch auf den Logpuffer geschrieben wird.
        /// </summary>
        public bool AutoFlush {
            // Always true, and setting false throws, because every write goes straight through.
            get { return true; }
            set {
                if (!value) throw new NotSupportedException("AutoFlush cannot be disabled for DebugLogger.");
            }
        }
       
        /// <summary>
        /// Nothing to do, since the inner logger has AutoFlush set.
        /// </summary>
        public void Flush() {
        }
        
        /// <summary>
        /// Versucht eine Exception in eine Datei mit folgendem Dateinamen zu loggen. 
        /// [Dateiname der originalen Datei]_secure.[originale Dateiendung]
        /// z.b. 79log_secure.txt
        /// </summary>
        /// <param name="orgLogText">Logtext des originalen Logdurchlaufes</param>
        private void SecureLogInternalException(Exception e, string orgLogText) {
            // Writes the failure to a sibling file, for example 79log.txt to 79log_secure.txt. Any
            // error here is swallowed so that logging never throws to the caller.
            try {
                lock (this.secureLogLock) {
                    string internalExceptionText = "Fehler beim DebugLogging:" + Environment.NewLine + e.Message + Environment.NewLine + e.StackTrace + Environment.NewLine + Environment.NewLine + "Originale zu loggende Meldung:" + Environment.NewLine + orgLogText;
                    using (ILogger logger = new TextFileLogger(Global.Core.FileSystem.PathFactory.CreateFilePath(_loggerFilePath.ParentDirectoryPath, _loggerFilePath.NameWithoutExtension + "_secure" + _loggerFilePath.NameExtension), FileOperationFactory.CreateUseNextOpenableFileName(FileAccessGI.Write, FileShareGI.Read, false))) {
                        logger.LogTimeStamp(); logger.LogLine(internalExceptionText);
                    }
                }
            } catch (Exception) {
                // Exception uninteressant für Debugger, es wurde versucht
                // eine Exception zu loggen, welche vermutlich von einer internen
                // Exception kommt, die nicht geloggt werden wollte, sondern hier
                // der Versuch lag zu loggen, und irgendwo vorne im Logstack
                // hängt diese Exceptionloggingexception bei der ersten LoggingExceptionException
                // einfach fest.
            }
        }
        
        #region ILogger Members

        /// <summary>
        /// Gibt eine NotSupportedException, da nie ein LogFile gecleart werden soll!
        /// </summary>
        public void Clear() {
            throw new NotSupportedException("Alex says: Never clear a log file!");
        }

		/// <summary>
		/// Logs a timestamp (date and time) to the log target of the logger.
		/// </summary>
		public void LogTimeStamp() {
            if (!this.enabled) return;
            try {
				this._logger.LogTimeStamp();
            } catch (Exception e) {
                this.SecureLogInternalException(e, "timestamp");
            }
        }

		/// <summary>
		/// Logs the specified text to the log target of the logger.
		/// </summary>
		/// <param name="text">The text to be logged.</param>
		public void Log(string text) {
            if (!this.enabled) return;
            try {
                // With timeStamp set, each entry gets its own timestamp line first.
                if (this.timeStamp) {
                    this._logger.LogTimeStamp();
                }
                this._logger.Log(text);
            } catch (Exception e) {
                this.SecureLogInternalException(e, text);
            }
        }

        /// <summary>
        /// Logt eine leere Zeile in die Logdatei.
        /// </summary>
        public void LogLine() {
            if (!this.enabled) return;
            try {
                this._logger.LogLine("");
            } catch (Exception e) {
                this.SecureLogInternalException(e, "NewLine");
            }
        }

		/// <summary>
		/// Logt eine Zeile in die Logdatei.
		/// </summary>
		/// <param name="text">Die zu logende Zeile.</param>
		public void LogLine(string text) {
            if (!this.enabled) return;
            try {
                if (this.timeStamp) {
                    this._logger.LogTimeStamp();
                }
                this._logger.LogLine(text);
            } catch (Exception e) {
                this.SecureLogInternalException(e, text);
            }
        }

        #endregion
    }
}
