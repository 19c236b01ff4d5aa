using GARDETOR.Common.Core.FileSystem;
using System;
using System.IO;

namespace GARDETOR.Common.Core.Logging {
    /// <summary>
    /// Basisimplementierung um Textdateien zu logen Dateien zu loggen.
    /// </summary>
    abstract class ATextFileLogger : ILogger, IDisposable {
        #region Felder
        
        protected IFilePath file;
        
        #endregion
        
        #region Destructors
        
        /// <summary>
        /// The finalizer calls the abstract Flush, so subclasses must be able to flush while being
        /// finalized.
        /// </summary>
        ~ATextFileLogger() {
            this.Flush();
        }
        
        #endregion
        
        #region Konstruktoren

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="ATextFileLogger"/> Klasse mit der angegebenen Zieldatei.
        /// </summary>
        /// <param name="file">Zieldatei in welche hineingeskriptet werden soll.</param>
        protected ATextFileLogger(IFilePath file)
        {
            this.file = file;
        }
        
        #endregion
        
        #region Properties
        
        /// <summary>
        /// Ruft die Datei ab, in welche geloggt wird.
        /// </summary>
        public IFilePath File {
            get { return this.file; }
        }
        
        /// <summary>
        /// Gibt an, ob nach dem Schreiben von Zeichenketten der Ausgabepuffer geleert werden soll.
        /// </summary>
        protected bool autoFlush = true;

        /// <summary>
        /// Gibt an, ob nach dem Schreiben von Zeichenketten der Ausgabepuffer geleert werden soll.
        /// </summary>
        public bool AutoFlush {
            get { return autoFlush; }
            set { autoFlush = value; }
        }

        #endregion

        #region ILogger Member

        public abstract void Clear();

        public abstract void Flush();

        public abstract void Log(string text);

        /// <summary>
        /// Logt eine leere Zeile in die Logdatei. 
        /// </summary>
        public void LogLine() 
		{
            // An empty line is logged through the derived LogLine, so any timestamping or
            // buffering done there applies as well.
            this.LogLine("");
        }

        public abstract void LogLine(string line);
		
		public abstract void Dispose();
		
        public abstract void LogTimeStamp();
		
        #endregion
    }
}
