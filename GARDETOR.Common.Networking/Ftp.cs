using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace GARDETOR.Common.Networking
{
    using GARDETOR.Common.Core;

    /// <summary>
    /// Ermöglicht den Zugriff auf einen Ftp-Server.
    /// </summary>
    public class Ftp : IBasic
    {
        #region Fields (15) 

        private IBasicFrame _basicFrame;
        private NetworkCredential networkCredential;
        /// <summary>
        /// Default of 5000 ms, copied to every FtpWebRequest.Timeout in SetFtpWebRequestSettings.
        /// </summary>
        private int timeOut = 5000;
        private bool usePassive;
        private bool useSSL;
        /// <summary>
        /// Binary mode is on by default; text mode would let the transfer change line endings.
        /// </summary>
        private bool useBinary = true;
        #endregion Fields 

        #region Properties (8) 

        /// <summary>
        /// Die Klasse BasicFrame.
        /// </summary>
        /// <value>The basic frame.</value>
        public IBasicFrame BasicFrame
        {
            get
            {
                if (_basicFrame == null)
                {
                    _basicFrame = Global.Core.BasicFrameFactory.Create();
                }

                return _basicFrame;
            }
            set
            {
                BasicFrame.UpdateClass(value);
            }
        }

        /// <summary>
        /// Gibt die Zeit im ms an, wie lange der Client versucht eine Verbindung zum Server herzustellen.
        /// </summary>
        /// <value>
        /// Zeit im ms, bis Verbindung hergestell sein muss.
        /// </value>
        public int TimeOut
        {
            get { return timeOut; }
            set { timeOut = value; }
        }

        /// <summary>
        /// Die von dem Ftp-Server erwarteten Anmeldedaten. 
        /// </summary>
        /// <value>
        /// NetworkCredential für den angesprochenen Ftp-Server.
        /// </value>
        public NetworkCredential NetworkCredential
        {
            get { return networkCredential; }
            set { networkCredential = value; }
        }

        /// <summary>
        /// Gibt an, ob der der Passiv-Modus benutzt wird.
        /// </summary>
        /// <value>
        /// <c>true</c> wenn der Passiv-Modus benutzt wird; ansonsten, <c>false</c>.
        /// </value>
        public bool UsePassive
        {
            get { return usePassive; }
            set {usePassive = value; }
        }

        /// <summary>
        /// Gibt an, ob der der von SSL benutzt wird.
        /// </summary>
        /// <value>
        /// <c>true</c> wenn von SSL benutzt wird; ansonsten, <c>false</c>.
        /// </value>
        public bool UseSSL
        {
            get { return useSSL; }
            set { useSSL = value; }
        }

        /// <summary>
        /// Bestimmt ob der binäre Modus für die Datenübertragung benutzt wird.
        /// </summary>
        /// <value>
        ///   <c>true</c> wenn der binäre Modus für die Datenübertragung benutzt wird; ansonsten, <c>false</c>.
        /// </value>
        public bool UseBinary
        {
            get
            { return useBinary; }
            set
            { useBinary = value; }
        }
        #endregion Properties 

        #region Constructors (2) 

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="Ftp"/> Klasse.
        /// </summary>
        public Ftp()
        {
            Init();
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="Ftp"/> Klasse.
        /// </summary>
        /// <param name="basicFrame">Die BasicFrame-Instanz.</param>
        public Ftp(IBasicFrame basicFrame)
        {
            // Applies the passed frame to the lazily created default frame instead of replacing
            // it.
            BasicFrame.UpdateClass(basicFrame);
            Init();
        }

        #endregion Constructors 

        #region Methods (16) 

        // Public Methods (5) 

        /// <summary>
        /// Löscht ein Eintrag unter der angebenen URL von dem FTP-Server. 
        /// </summary>
        /// <param name="ftpEntryUrl">Die URL des Eintrags, der gelöscht werden soll.</param>
        /// <returns>Gibt an, ob der Vorgang erfolgreich war.</returns>
        public bool DeleteEntry(string ftpEntryUrl)
        {
            // Every public action returns its failure value without a request while the licence
            // check is not done.
            if (!Global.Core.AuthorizationManagerDefault.Initialized)
            {
                return false;
            }

            try
            {
                if (CheckFtpUrl(ftpEntryUrl))
                {
                    FtpWebRequest request = (FtpWebRequest)WebRequest.Create(ftpEntryUrl);
                    SetFtpWebRequestSettings(request);

                    // The type is determined by a second listing of the parent directory, so a
                    // delete costs up to three server round trips: the parent listing, possibly
                    // the directory's own listing, and the delete itself.
                    switch (GetUrlType(ftpEntryUrl))
                    {
                        case FtpDirectoryEntryType.directory:
                            request.Method = WebRequestMethods.Ftp.RemoveDirectory;
                            break;
                        case FtpDirectoryEntryType.directoryWithSubDirs:
                            request.Method = WebRequestMethods.Ftp.RemoveDirectory;
                            break;
                        case FtpDirectoryEntryType.file:
                            request.Method = WebRequestMethods.Ftp.DeleteFile;
                            break;
                        // The parent-directory entry (gotoHigherDir) and unknown types also land
                        // here and are not deleted.
                        default:
                            throw new Exception("Die URL zeigt weder auf einen Ordner noch auf eine Datei.");
                    }

                    // Directories are checked for emptiness before RemoveDirectory, because this
                    // class deletes nothing recursively.
                    if (request.Method == WebRequestMethods.Ftp.RemoveDirectory && !IsFtpDirectoryEmpty(ftpEntryUrl))
                    {
                        throw new Exception("Das angegebene Verzeichnis ist nicht leer.");
                    }

                    FtpWebResponse response = (FtpWebResponse)request.GetResponse();

                    // A successful delete answers with FileActionOK (250); any other code is
                    // reported as an error using the server's text.
                    if (response.StatusCode != FtpStatusCode.FileActionOK)
                    {
                        throw new Exception(response.StatusDescription);
                    }

                    return true;
                }
                else
                {
                    // CheckFtpUrl has already passed an invalid URL to the error handler, so only
                    // false is returned here.
                    return false;
                }
            }
            catch (Exception ex)
            {
                BasicFrame.EH.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// Herunterladen einer Datei vom FTP-Server. 
        /// </summary>
        /// <param name="ftpFileUrl">Die URL der Datei, die heruntergeladen werden soll.</param>
        /// <param name="destinationDirectory">Das lokale Zielverzeichnis.</param>
        /// <returns>Gibt den Pfad der Datei zurück, die heruntergeladen wurde, oder ein Leerstring, falls bei dem Vorgang ein Fehler aufgetreten ist.</returns>
        public string DownloadFile(string ftpFileUrl, string destinationDirectory)
        {
            if (!Global.Core.AuthorizationManagerDefault.Initialized)
            {
                return "";
            }

            Stream stream = null;
            FileStream fileStream = null;

            try
            {
                // The target directory is checked before any request so that no server connection
                // is opened for an invalid destination.
                if (!Directory.Exists(destinationDirectory))
                {
                    throw new Exception("Der Zielordner ist nicht vorhanden.");
                }

                if (CheckFtpUrl(ftpFileUrl))
                {
                    FtpWebRequest request = (FtpWebRequest)WebRequest.Create(ftpFileUrl);
                    SetFtpWebRequestSettings(request);

                    request.Method = WebRequestMethods.Ftp.DownloadFile;
                    // The response stream is opened before the local file is checked; if the file
                    // exists, the finally block still closes that stream.
                    stream = ((FtpWebResponse)request.GetResponse()).GetResponseStream();

                    // For a URL ending in "/", GetFileName returns "" and the method returns ""
                    // without writing anything.
                    string fileName = Path.GetFileName(ftpFileUrl);

                    if (fileName != "")
                    {
                        if (File.Exists(Path.Combine(destinationDirectory, fileName)))
                        {
                            throw new Exception("Die Datei existiert bereits.");
                        }

                        // CreateNew makes an existing file an error even if it appears between the
                        // Exists check and this point, so nothing is ever overwritten.
                        fileStream = new FileStream(Path.Combine(destinationDirectory, fileName), FileMode.CreateNew, FileAccess.ReadWrite);
                        StreamHelper.CopyStream(stream, fileStream);
                        // The full local path is returned; "" always means failure or nothing to
                        // download.
                        return Path.Combine(destinationDirectory, fileName);
                    }
                }

                return "";
            }
            catch (Exception ex)
            {
                BasicFrame.EH.HandleException(ex);
                return "";
            }
            finally
            {
                // Both streams are closed in every case, including after exceptions and on the
                // early return paths.
                if (stream != null)
                {
                    stream.Close();
                    stream = null;
                }
                if (fileStream != null)
                {
                    fileStream.Close();
                    fileStream = null;
                }
            }
        }

        /// <summary>
        /// Gibt die Namen der Dateien und Ordner der angegebenen URL zurück.
        /// </summary>
        /// <param name="ftpDirectoryUrl">Der Name des Ftp-Verzeichnisses.</param>
        /// <param name="ftpDirectoriesUrl">Die Namen der Ordner des angegebenen Verzeichnisses.</param>
        /// <param name="ftpFilesUrl">Die Namen der Dateien des angegebenen Verzeichnisses.</param>
        /// <returns>Gibt an, ob der Vorgang erfolgreich war oder nicht.</returns>
        public bool GetDirectoryListing(string ftpDirectoryUrl, out string[] ftpDirectoriesUrl, out string[] ftpFilesUrl)
        {
            // The out arrays are null on failure and also for an empty category, never an empty
            // array.
            ftpDirectoriesUrl = null;
            ftpFilesUrl = null;

            if (!Global.Core.AuthorizationManagerDefault.Initialized)
            {
                return false;
            }

            try
            {
                FtpDirectoryEntry[] ftpDirectories;
                FtpDirectoryEntry[] ftpFiles;

                // A failed inner listing still returns true with both arrays null, because only
                // the inner method reports the error.
                if (GetDirectoryListing(ftpDirectoryUrl, out ftpDirectories, out ftpFiles))
                {
                    if (ftpDirectories != null && ftpDirectories.Length != 0)
                    {
                        ftpDirectoriesUrl = new string[ftpDirectories.Length];

                        for (int i = 0; i < ftpDirectories.Length; i++)
                        {
                            ftpDirectoriesUrl[i] = ftpDirectories[i].fullPathUrl;
                        }
                    }

                    if (ftpFiles != null && ftpFiles.Length != 0)
                    {
                        ftpFilesUrl = new string[ftpFiles.Length];

                        for (int i = 0; i < ftpFiles.Length; i++)
                        {
                            ftpFilesUrl[i] = ftpFiles[i].fullPathUrl;
                        }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                BasicFrame.EH.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// Liefert einen Array der Ftp-Verzeichniseinträge des angegeben Ftp-Verzeichnisses.
        /// </summary>
        /// <param name="ftpDirectoryUrl">Der Name des Ftp-Verzeichnisses.</param>
        /// <param name="ftpDirectories">Die Ordner des angegebenen Verzeichnisses.</param>
        /// <param name="ftpFiles">Die Dateien des angegebenen Verzeichnisses.</param>
        /// <returns>Gibt an, ob der Vorgang erfolgreich war oder nicht.</returns>
        public bool GetDirectoryListing(string ftpDirectoryUrl, out FtpDirectoryEntry[] ftpDirectories, out FtpDirectoryEntry[] ftpFiles)
        {
            ftpDirectories = null;
            ftpFiles = null;

            if (!Global.Core.AuthorizationManagerDefault.Initialized)
            {
                return false;
            }

            try
            {
                // null here means an empty or failed listing; both lead to empty lists and a
                // return of true.
                FtpDirectoryEntry[] ftpDirectoryEntries = GetDirectoryListing(ftpDirectoryUrl);

                ArrayList ftpDirectoriesArrayList = new ArrayList();
                ArrayList ftpFilesArrayList = new ArrayList();

                if (ftpDirectoryEntries != null)
                {
                    foreach (FtpDirectoryEntry ftpDirectoryEntry in ftpDirectoryEntries)
                    {
                        switch (ftpDirectoryEntry.type)
                        {
                            case FtpDirectoryEntryType.directory:
                                ftpDirectoriesArrayList.Add(ftpDirectoryEntry);
                                break;
                            case FtpDirectoryEntryType.directoryWithSubDirs:
                                ftpDirectoriesArrayList.Add(ftpDirectoryEntry);
                                break;
                            case FtpDirectoryEntryType.file:
                                ftpFilesArrayList.Add(ftpDirectoryEntry);
                                break;
                            // gotoHigherDir and unknown entries are dropped, so neither output
                            // contains the parent directory.
                            default:
                                break;
                        }
                    }
                }

                if (ftpDirectoriesArrayList.Count > 0)
                {
                    // ToArray with an element type is needed because the untyped ArrayList would
                    // otherwise produce an object[] that cannot be cast.
                    ftpDirectories = (FtpDirectoryEntry[])ftpDirectoriesArrayList.ToArray(typeof(FtpDirectoryEntry));
                }

                if (ftpFilesArrayList.Count > 0)
                {
                    ftpFiles = (FtpDirectoryEntry[])ftpFilesArrayList.ToArray(typeof(FtpDirectoryEntry));
                }

                return true;
            }
            catch (Exception ex)
            {
                BasicFrame.EH.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// Liefert einen Array der Ftp-Verzeichniseinträge des angegeben Ftp-Verzeichnisses.
        /// </summary>
        /// <param name="ftpDirectoryUrl">Der Name des Ftp-Verzeichnisses.</param>
        /// <returns>Gibt den Verzeichnisinhalt zurück.</returns>
        public FtpDirectoryEntry[] GetDirectoryListing(string ftpDirectoryUrl)
        {
            if (!Global.Core.AuthorizationManagerDefault.Initialized)
            {
                return null;
            }

            try
            {
                // A failed request yields "", which ParseDirectoryListing turns into null, so the
                // caller cannot tell an error from an empty directory.
                string directoryListing = GetDirectoryListingString(ftpDirectoryUrl);
                return ParseDirectoryListing(directoryListing, ftpDirectoryUrl);
            }
            catch (Exception ex)
            {
                BasicFrame.EH.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// Initialisiert die Instanz.
        /// </summary>
        private void Init()
        {
        }

        /// <summary>
        /// Überträgt eine lokale Datei auf den Ftp-Server. 
        /// </summary>
        /// <param name="localFilePath">Der Pfad der lokalen Quelldatei.</param>
        /// <param name="ftpDestinationUrl">Der Ftp-URL des Zieles (Dateiname in der URL mit enthalten).</param>
        /// <returns>Gibt an, ob der Vorgang erfolgreich war.</returns>
        public bool UploadFile(string localFilePath, string ftpDestinationUrl)
        {
            if (!Global.Core.AuthorizationManagerDefault.Initialized)
            {
                return false;
            }

            Stream stream = null;

            try
            {
                if (!File.Exists(localFilePath))
                {
                    throw new Exception("Die Quelldatei existiert nicht.");
                }

                if (CheckFtpUrl(ftpDestinationUrl))
                {
                    FtpWebRequest request = (FtpWebRequest)WebRequest.Create(ftpDestinationUrl);
                    SetFtpWebRequestSettings(request);

                    request.Method = WebRequestMethods.Ftp.UploadFile;
                    // The whole file is read into memory so that ContentLength can be set in
                    // advance; large files use memory in proportion to their size.
                    byte[] fileContents = File.ReadAllBytes(localFilePath);

                    if (fileContents == null)
                    {
                        throw new Exception("Fehler beim Lesen der Quelldatei.");
                    }

                    // ContentLength is set before GetRequestStream, as FtpWebRequest does not
                    // accept a later change.
                    request.ContentLength = fileContents.Length;

                    stream = request.GetRequestStream();
                    stream.Write(fileContents, 0, fileContents.Length);
                    // The request stream must be closed before GetResponse, otherwise the upload
                    // is not finished and the server does not answer.
                    stream.Close();

                    FtpWebResponse response = (FtpWebResponse)request.GetResponse();

                    // A completed upload answers with ClosingData (226); every other code counts
                    // as failure.
                    if (response.StatusCode != FtpStatusCode.ClosingData)
                    {
                        throw new Exception(response.StatusDescription);
                    }

                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                BasicFrame.EH.HandleException(ex);
                return false;
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                    stream = null;
                }
            }
        }

        // Private Methods (11) 

        /// <summary>
        /// Überprüft, ob die ftpUrl mit einem gültigen Schema beginnt und 
        /// ob die Url überhaupt einer korrekten Url entspricht.
        /// </summary>
        /// <param name="ftpUrl">Die zu überprüfende FTP-URL.</param>
        /// <returns>Gibt an, ob die URL den Erwartungen entspricht.</returns>
        private bool CheckFtpUrl(string ftpUrl)
        {
            try
            {
                Uri url = new Uri(ftpUrl);

                // Only the plain ftp scheme is accepted; other schemes such as http or file are
                // rejected even if they are well-formed.
                if (url.Scheme != Uri.UriSchemeFtp)
                {
                    throw new Exception("Die URL entspricht nicht dem FTP-Schema.");
                }

                return true;
            }
            catch (Exception ex)
            {
                BasicFrame.EH.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// Liefert die das Ftp-Verzeichnis des angegebenen Url als unformatierten String. Für jede kann 
        /// mit <seealso cref="ParseDirectoryListing"/> der Ftp-Verzeichniseintrag formatiert werden.
        /// </summary>
        /// <param name="ftpDirectoryUrl">Der Ftp-URL des Verzeichnisses.</param>
        /// <returns>Gibt das Verzeichnis des Ftp-Url als einen unformatierten String zurück.</returns>
        private string GetDirectoryListingString(string ftpDirectoryUrl)
        {
            Stream stream = null;

            try
            {
                if (CheckFtpUrl(ftpDirectoryUrl))
                {
                    FtpWebRequest request = (FtpWebRequest)WebRequest.Create(ftpDirectoryUrl);
                    SetFtpWebRequestSettings(request);

                    request.Method = WebRequestMethods.Ftp.ListDirectoryDetails;
                    stream = ((FtpWebResponse)request.GetResponse()).GetResponseStream();
                    // Reads the whole listing as one string; its line format has to match what
                    // ParseDirectoryListing expects.
                    return new StreamReader(stream).ReadToEnd();
                }
                else
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                BasicFrame.EH.HandleException(ex);
                return "";
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                    stream = null;
                }
            }
        }

        private string GetFtpDirectoryUrl(string ftpUrl)
        {
            try
            {
                if (!CheckFtpUrl(ftpUrl))
                {
                    return "";
                }

                string tempUrl = ftpUrl;

                if (tempUrl.EndsWith("/"))
                {
                    tempUrl = tempUrl.Substring(0, tempUrl.Length - 1);
                }

                string[] subUrls = tempUrl.Split(new string[] { "/" }, StringSplitOptions.None);

                if (subUrls.Length < 3)
                {
                    throw new Exception("Unbekanntes Url-Format.");
                }
                else if (subUrls.Length == 3)
                {
                    // The server root is returned unchanged, which GetUrlType uses to recognise it
                    // as a directory.
                    return ftpUrl;
                }
                else
                {
                    // letzten Block abschneiden
                    return tempUrl.Substring(0, tempUrl.LastIndexOf("/") + 1);
                }
            }
            catch (Exception ex)
            {
                BasicFrame.EH.HandleException(ex);
                return "";
            }
        }

        /// <summary>
        /// Determines the type of an entry by looking it up by full path in the parent directory's
        /// listing.
        /// </summary>
        private FtpDirectoryEntryType GetUrlType(string ftpUrl)
        {
            string tempDirectoryUrl = GetFtpDirectoryUrl(ftpUrl);

            // Only the server root matches its own parent URL, so it is treated as a directory
            // without a listing.
            if (tempDirectoryUrl == ftpUrl)
            {
                return FtpDirectoryEntryType.directory;
            }

            string responseString = GetDirectoryListingString(tempDirectoryUrl);
            FtpDirectoryEntry[] ftpDirectoryEntries = ParseDirectoryListing(responseString, tempDirectoryUrl);

            if (ftpDirectoryEntries != null)
            {
                foreach (FtpDirectoryEntry entry in ftpDirectoryEntries)
                {
                    // The comparison is exact: a URL with a trailing "/" does not match the
                    // fullPathUrl built in ParseDirectoryListing and ends in the exception below.
                    if (entry.fullPathUrl == ftpUrl)
                    {
                        return entry.type;
                    }
                }

                throw new Exception("Der Typ des FTP-Eintrags konnte nicht ermittelt werden.");
            }
            else
            {
                throw new Exception("Fehler beim Abrufen der Verzeichnisauflistung.");
            }
        }

        /// <summary>
        /// Überprüft, ob das angegebene Ftp-Url leer ist.
        /// </summary>
        /// <param name="ftpUrlDirectory">Ftp-Url des zu untersuchenden Verzeichnisses.</param>
        /// <returns>Gibt an, ob das angegebene Verzeichnis leer ist.</returns>
        private bool IsFtpDirectoryEmpty(string ftpUrlDirectory)
        {
            try
            {
                string directoryListingString = GetDirectoryListingString(ftpUrlDirectory);

                if (directoryListingString.Trim() == "")
                {
                    return true;
                }

                FtpDirectoryEntry[] directoryListing = ParseDirectoryListing(directoryListingString, ftpUrlDirectory);

                if (directoryListing == null)
                {
                    throw new Exception("Fehler beim Abrufen des Verzeichnisinhalts.");
                }

                // A listing with at most one entry counts as empty, which allows for the single
                // reference to the parent directory.
                if (directoryListing.Length == 0 || directoryListing.Length == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                BasicFrame.EH.HandleException(ex);
                // On an error the directory counts as non-empty, so the delete is refused.
                return false;
            }
        }

        /// <summary>
        /// Wandelt das unformatierte Verzeichnislisting in mehrere FtpDirectoryEntry um.
        /// </summary>
        /// <param name="responseString">Das unformatierte Verzeichnislisting.</param>
        /// <param name="ftpDirectoryUrl">Das Ftp-Verzeichnis des Url.</param>
        /// <returns>Gibt einen Array von Ftp-Verzeichniseinträgen zurück.</returns>
        private FtpDirectoryEntry[] ParseDirectoryListing(string responseString, string ftpDirectoryUrl)
        {
            // Both an empty and a whitespace-only response give null instead of an empty array;
            // callers check for null.
            if (responseString.Trim() == "")
            {
                return null;
            }

            // Splits on Environment.NewLine, i.e. "\r\n" on Windows; a listing with bare "\n"
            // would remain a single line and fail the token check.
            string[] segments = responseString.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

            if (segments.Length > 0)
            {
                FtpDirectoryEntry[] ftpDirectoryEntries = new FtpDirectoryEntry[segments.Length];

                for (int i = 0; i < segments.Length; i++)
                {
                    // Runs of spaces are collapsed; the name is the ninth token and keeps any
                    // spaces it contains.
                    string[] tokens = segments[i].Split(new string[] { " " }, 9, StringSplitOptions.RemoveEmptyEntries);

                    // Exactly nine columns are expected: column 1 becomes the type code, column 4
                    // the size, column 8 the name.
                    if (tokens.Length != 9)
                    {
                        throw new Exception("Unerwartete Argumentanzahl.");
                    }

                    tokens[8] = tokens[8].TrimStart(' ');

                    long size = 0;

                    if (!Int64.TryParse(tokens[4], out size))
                    {
                        throw new Exception("Die Größe des FTP-Eintrags konnte nicht ermittelt werden.");
                    }

                    int type = 0;

                    // Column 1 is read as a number and mapped in FtpDirectoryEntry to 1 = file, 2
                    // = directory, 3 = directoryWithSubDirs, 7 = gotoHigherDir.
                    if (!int.TryParse(tokens[1], out type))
                    {
                        throw new Exception("Der Typ des FTP-Eintrags konnte nicht ermittelt werden.");
                    }

                    if (!ftpDirectoryUrl.EndsWith("/"))
                    {
                        ftpDirectoryUrl += "/";
                    }

                    string fullPathUrl = ftpDirectoryUrl + tokens[8];

                    ftpDirectoryEntries[i] = new FtpDirectoryEntry(tokens[8], fullPathUrl, type, size);
                }

                return ftpDirectoryEntries;
            }
            else
            {
                return null;
            }
        }

        private void SetFtpWebRequestSettings(FtpWebRequest ftpWebRequest)
        {
            if (ftpWebRequest != null)
            {
                ftpWebRequest.Timeout = timeOut;
                
                // Without stored credentials an anonymous login with an empty password is used.
                if (networkCredential == null)
                {
                    ftpWebRequest.Credentials = new NetworkCredential("anonymous", "");
                }
                else
                {
                    ftpWebRequest.Credentials = networkCredential;
                }

                // KeepAlive is false, so every request opens its own control connection and leaves
                // none open.
                ftpWebRequest.KeepAlive = false;
                ftpWebRequest.UsePassive = usePassive;
                ftpWebRequest.EnableSsl = useSSL;

                if (useSSL)
                {
                    // This sets a process-wide callback: from then on it governs certificate
                    // checks for all connections in the process, not only FTP.
                    System.Net.ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(ValidateCertificate);
                }

                ftpWebRequest.UseBinary = useBinary;
                // Proxy is null, so the requests ignore any configured system proxy.
                ftpWebRequest.Proxy = null;
            }
        }            

        private bool ValidateCertificate(object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors Errors)
        {
            // A certificate is only accepted with no policy errors at all; there is no exception
            // for self-signed certificates.
            return Errors == SslPolicyErrors.None;
        }

        #endregion Methods 

        #region Nested Classes (2) 

        /// <summary>
        /// Beinhaltet Informationen über einen Ftp-Verzeichniseintrag.
        /// </summary>
        public struct FtpDirectoryEntry
        {
            /// <summary>
            /// Der Name.
            /// </summary>
            public string name;
            /// <summary>
            /// Der vollständige Pfad des Ftp-Verzeichniseintrags.
            /// </summary>
            public string fullPathUrl;
            /// <summary>
            /// Der Typ des Ftp-Verzeichniseintrags.
            /// </summary>
            public FtpDirectoryEntryType type;
            /// <summary>
            /// Die Größe in Byte.
            /// </summary>
            public long size;

            /// <summary>
            /// Initialisiert eine neue Instanz der <see cref="FtpDirectoryEntry"/> Struktur.
            /// </summary>
            /// <param name="entryName">Der Name.</param>
            /// <param name="entryPathUrl">Der vollständige Pfad.</param>
            /// <param name="entryType">Der Typ.</param>
            /// <param name="entrySize">Die Größe.</param>
            public FtpDirectoryEntry(string entryName, string entryPathUrl, int entryType, long entrySize)
            {
                name = entryName;
                fullPathUrl = entryPathUrl;
                size = entrySize;

                switch (entryType)
                {
                    case 1:
                        type = FtpDirectoryEntryType.file;
                        break;
                    case 2:
                        type = FtpDirectoryEntryType.directory;
                        break;
                    case 3:
                        type = FtpDirectoryEntryType.directoryWithSubDirs;
                        break;
                    // Codes without a case, such as 4 to 6 or 0, become unknown.
                    case 7:
                        type = FtpDirectoryEntryType.gotoHigherDir;
                        break;
                    default:
                        type = FtpDirectoryEntryType.unknown;
                        break;
                }
            }
        }

        /// <summary>
        /// Enthält die alle grundlegenden Typen eines Ftp-Verzeichniseintrags.
        /// </summary>
        public enum FtpDirectoryEntryType
        { 
            /// <summary>
            /// Kennzeichnet einen unbekannten Ftp-Verzeichniseintrag.
            /// </summary>
            unknown = 0,
            /// <summary>
            /// Kennzeichnet einen Ordner.
            /// </summary>
            directory = 2,
            /// <summary>
            /// Kennzeichnet einen noch nicht entdeckten Ordner.
            /// </summary>
            directoryWithSubDirs = 3,
            /// <summary>
            /// Kennzeichnet eine Datei.
            /// </summary>
            file = 1,
            /// <summary>
            /// Kennzeichnet die Datei zum übergeordneten Verzeichnis.
            /// </summary>
            gotoHigherDir = 7,
        }

        #endregion Nested Classes 
    }
}
