using System;
using System.IO;
using GARDETOR.Common.Core.FileSystem;
using System.Text;
using System.Collections.Generic;

namespace GARDETOR.Common.Core.Logging {
    /// <summary>
    /// Loggt  in Textdateien.<br/>
    /// 
    /// Wird meist für seriöses Logging genutzt.
    /// 
    /// Diese Klasse ist genau so aufgebaut wie die TextFile-Klasse, um ein einheitliches
    /// Verhalten (Singleton des zu loggenden FileBackends) etc. zu erreichen.
    /// </summary>
    class TextFileLogger : ILogger, IDisposable {
        /// <summary>
        /// Enthält die Synchronisationslocks für die gesperrten Dateien.
        /// </summary>
        private static volatile Dictionary<IFilePath, object> _fileLockDictionary = new Dictionary<IFilePath, object>();

        /// <summary>
        /// Der zugrunde liegende Stream auf die Datei.
        /// </summary>
        private Stream _fileStream;
        
        private StreamWriter _streamWriter;
        
        /// <summary>
        /// Enthält den FilePath zur log Datei.
        /// </summary>
        private IFilePath file;
        
        /// <summary>
        /// Gibt an, ob die Datei bereits geöffnet ist.
        /// </summary>
        private bool _opened;
        
        string text = "";
        
        /// <summary>
        /// Gibt an, ob nach dem Schreiben von Zeichenketten in TextFile der Ausgabepuffer geleert werden soll und die Ausgabe damit sofort in die Datei übernommen werden soll.
        /// </summary>
        private bool autoFlush = true;

        #region "Konstruktoren & Destruktoren"

        /// <summary>
        /// Öffnet die Datei.
        /// </summary>
        /// <param name="file">Der zugrunde liegende Dateipfad.</param>
        /// <param name="backupOperation"></param>
        public TextFileLogger(IFilePath file, IFileOperation backupOperation) {
            // The backup operation can redirect to another target path, and that path becomes the
            // key and the file actually written.
            lock (_fileLockDictionary) {
                IFilePath key = file;
                if (backupOperation != null) {
                    // Wenn hier probleme mit mehreren Instanzen, welche dann mehrere schreibkanäle öfffnen, auftreten sollten,
                    // dann könnte es an dieser Stelle nicht möglich sein, die Backupdatei zu erstellen, nachdem diese geöfnnet wurde, daher geben wir ihm die originale Datei als Keystring, obwohldies eine zu copiende Datei ist.
                    key = backupOperation.GetDesignatedTargetFilePath(file);
                }
                // Nur Backup erstellen wenn Datei noch nicht geöffnet wird. Daher erst nach diesem Abschnitt nochmal setzen.
                if (!_fileLockDictionary.ContainsKey(key)) {
                    // The backup runs only for the first logger on a key, so a later instance does
                    // not back up a file that is already open.
                    if (backupOperation != null) backupOperation.Process(file);
                    _fileLockDictionary.Add(key, new object());
                }
                file = key;
            }
            this.file = file;
            
            // The parent directory is created only when its volume exists; otherwise OpenStream
            // fails on the missing folder.
            if (!this.file.ParentDirectoryPath.IsExisting && this.file.ParentDirectoryPath.IsVolumeExisting) {
                Global.Core.FileSystem.FileSystemManager.CreateDirectory(this.file.ParentDirectoryPath);
            }
            this.OpenStream();
        }
        
        /// <summary>
        /// Pending buffered text is written before the stream is closed.
        /// </summary>
        ~TextFileLogger() {
            this.Dispose();
        }
        
        #endregion

        #region Properties
        
        /// <summary>
        /// Ruft die Logdatei ab, in sich gerade geloggt wird.
        /// </summary>
        public IFilePath File {
            get { return file; }
        }
        
        /// <summary>
        /// Ruft den Wert ab oder legt diesen fest, ob der Ausgabepuffer automatisch auf die Datei geschrieben wird.
        /// </summary>
        public bool AutoFlush {
            get { return autoFlush; }
            set { autoFlush = value; }
        }
        
        #endregion

        #region ILogger Member
        
        public void Clear() {
            // Truncates the file under its lock while this instance's stream is closed, then
            // reopens it.
            if (!file.IsExisting) return; // Wenn Datei nicht existiert nicht leeren
            this.CloseStream();
            // Datei neu anlegen (löscht inhalt)
            lock (this.GetFileLock()) {
                using (Stream fileStream = Global.Core.FileSystem.FileSystemManager.OpenFile(file, FileModeGI.Truncate, FileAccessGI.Write, FileShareGI.None)) {
                    fileStream.Flush();
                }
            }
            this.OpenStream();
        }
		
		/// <summary>
		/// Logt die aktuelle Zeit in die Datei.
		/// </summary>
		public void LogTimeStamp() {
			string timeStampStr = DateTime.Now.ToString();
			this.LogLine(timeStampStr);
		}

        /// <summary>
        /// Logt eine leere Zeile in die Logdatei. 
        /// </summary>
        public void LogLine()
        {
            this.LogLine("");
        }
        
        /// <summary>
        /// Leert den Puffer des Streams und stößt das Schreiben des zwischengespeicherten Pufferinhalts zur zugrunde liegenden Datei an.
        /// </summary>
        public void Flush() {
            // Buffered text is written only when AutoFlush is off; with it on, nothing is
            // buffered.
            if (!string.IsNullOrEmpty(text)) {
                lock (this.GetFileLock()) {
                    // Every write first seeks to the end, because several instances may share the
                    // same file.
                    this._fileStream.Position = this._fileStream.Length;
                    this._streamWriter.Write(text);
                }
                text = "";
            }
        }
        
        /// <summary>
        /// Logt den angegebenen Text.
        /// </summary>
        /// <param name="text">Der zu loggende Text.</param>
        public void Log(string text) {
            if (!autoFlush) {
                this.text += text;
                return;
            }
            lock (this.GetFileLock()) {
                this._fileStream.Position = this._fileStream.Length;
                this._streamWriter.Write(text);
            }
        }

        public void LogLine(string line) {
            if (!autoFlush) {
                // Buffered lines end in "\n", while direct writes use the writer's newline.
                this.text += line + "\n";
                return;
            }
            lock (this.GetFileLock()) {
                this._fileStream.Position = this._fileStream.Length;
                this._streamWriter.WriteLine(line);
            }
        }

        /// <summary>
        /// Öffnet den zugrunde liegenden Dateistream.
        /// </summary>
        private void OpenStream() {
            // The _opened flag makes repeat calls do nothing. The writer flushes after every
            // write.
            lock (this.GetFileLock()) {
                if (this._opened)
                    return;
                this._opened = true;
                this._fileStream = Global.Core.FileSystem.FileSystemManager.OpenFile(file, FileModeGI.OpenOrCreate, FileAccessGI.Write, FileShareGI.Read);
                this._streamWriter = new StreamWriter(this._fileStream, Encoding.UTF8); 
                this._streamWriter.AutoFlush = true;
            }
        }

        /// <summary>
        /// Schließt den zugrunde liegenden Dateistream.
        /// </summary>
        private void CloseStream() {
            // Errors while closing are ignored, because logging them would mean writing into this
            // same logger.
            if (!this._opened)
                return;
            this._opened = false;
            try {
                lock (this.GetFileLock()) {
                    if (_streamWriter != null) {
                        _streamWriter.Flush();
                        _streamWriter.Dispose();
                        _streamWriter = null;
                    }
                    if (_fileStream != null) {
                        _fileStream.Dispose();
                        _fileStream = null;
                    }
                }
            } catch {
                // Fehler beim Schließen des Streams: Ignorieren
                // Loggen wir hier bewusst nicht, weil das Logger-Log geschlossen wird -> Logging
                // in das Logger würde zu einer Rekursion führen, da das Log hier bereits geschlossen wird.
            }
        }

        public void Dispose() {
            if (this._opened) this.Flush();
            this.CloseStream();
        }

        /// <summary>
        /// Ermittelt das Lock-Objekt für die geöffnete Datei.
        /// </summary>
        /// <returns>Lock-Objekt für die geöffnete Datei.</returns>
        private object GetFileLock() {
            // Throws if the key is missing, but the constructor always registers it first.
            lock (_fileLockDictionary) {
                return _fileLockDictionary[file];
            }
        }

        #endregion
    }
}
