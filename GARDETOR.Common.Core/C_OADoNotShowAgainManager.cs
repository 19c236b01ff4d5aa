/*
 * Provides the shared core of exception handling: a per-user registry store for do-not-show-again
 * flags, and an abstract handler base built on it. The handler base writes every exception and
 * warning to a log file created on first use, raises events, and collects entries between
 * StartObserving and StopObserving. It does all this only if the authorization manager was
 * initialized when the handler was constructed. The handlers shown call these base Handle methods
 * first and then add their own output. Company and product names for the log location come from
 * whoever subscribes to the request events, and GetMsg builds the exception text recursively.
 */
namespace GARDETOR.Common.Core
{
    using System;
    using GARDETOR.Common.Core.Registry;
    using GARDETOR.Common.Core.Logging;
    using GARDETOR.Common.Core.Data;

    /// <summary>
    /// Stores do-not-show-again flags as values in one registry subkey, where the value name is the
    /// message ID; only DoNotShowAgainScope.CurrentUser is supported, and any other scope makes
    /// DoNotShowAgainStateRegistryKey throw NotImplementedException.
    /// </summary>
    public abstract class ADoNotShowAgainManager : IDoNotShowAgainManager
    {
        #region Fields

        private string _keyNameDoNotShowAgainState = "DoNotShowAgainState";

        private bool _enableDoNotShowAgain;

        private bool _doNotShowAgainResult;

        /// <summary>
        /// Opened once on first current-user access and then reused, so all calls of one manager
        /// share the same key object.
        /// </summary>
        private IRegistryKey _userRegistryKeyDoNotShowAgainState;
        #endregion Fields

        #region Properties

        /// <summary>
        /// Storage for derived handlers; the methods of this class read neither this flag nor
        /// DoNotShowAgainResult.
        /// </summary>
        protected bool EnableDoNotShowAgain
        {
            get { return _enableDoNotShowAgain; }
            set { _enableDoNotShowAgain = value; }
        }

        protected bool DoNotShowAgainResult
        {
            get { return _doNotShowAgainResult; }
            set { _doNotShowAgainResult = value; }
        }

        public IRegistryKey DoNotShowAgainStateRegistryKey(DoNotShowAgainScope scope)
        {
            if (scope == DoNotShowAgainScope.CurrentUser)
            {
                if (_userRegistryKeyDoNotShowAgainState == null)
                {
                    _userRegistryKeyDoNotShowAgainState = GARDETOR.Global.Core.Registry.GetRegistryUserProductKeyPath.SubKeys.GetRegistryKey(_keyNameDoNotShowAgainState);
                }
                return _userRegistryKeyDoNotShowAgainState;
            }
            else
            {
                throw new System.NotImplementedException();
            }
        }
        #endregion Properties

        #region Methods

        public void ClearDoNotShowAgainState(IDoNotShowAgainObject doNotShowAgainObject)
        {
            // Removes only the value named after this message ID, so ExistsDoNotShowAgain turns
            // false and the message can appear again.
            DoNotShowAgainStateRegistryKey(doNotShowAgainObject.Scope).Remove(doNotShowAgainObject.MessageID);
        }

        public void ClearDoNotShowAgainStateAll(DoNotShowAgainScope scope)
        {
            // Clears every stored flag of the scope at once.
            DoNotShowAgainStateRegistryKey(scope).Clear();
        }

        public IDoNotShowAgainObject CreateDoNotShowAgainObjectCurrentUser(string messageID)
        {
            return DoNotShowAgainObjectFactory.Create(DoNotShowAgainScope.CurrentUser, messageID);
        }

        public IDoNotShowAgainObject CreateDoNotShowAgainObjectGlobal(string messageID)
        {
            // Always throws NotSupportedException, so machine-wide flags cannot be created through
            // this manager.
            throw new NotSupportedException("Programm muss Adminrechte hierfür besitzen und das ist nicht gesichert, deshalb nicht unterstützt.");
        }

        public bool ExistsDoNotShowAgain(DoNotShowAgainScope scope, string messageID)
        {
            // A message counts as suppressed as soon as a value with its ID exists; the stored
            // data itself is not examined.
            return DoNotShowAgainStateRegistryKey(scope).RegistryValueNames.Contains(messageID);
        }

        public bool ExistsDoNotShowAgain(IDoNotShowAgainObject doNotShowAgainObject)
        {
            return ExistsDoNotShowAgain(doNotShowAgainObject.Scope, doNotShowAgainObject.MessageID);
        }
        #endregion Methods
    }

    /// <summary>
    /// managt alllgemein Exceptions die z. B. so behandelt werden, wenn der Benutzer Fehler machen kann oder die allgemein beim Systemauf der eigenen Installation auftreten können
    /// </summary>
    public abstract class AExceptionHandler : ADoNotShowAgainManager, IExceptionHandler, IDoNotShowAgainManager
    {
        #region Fields

        /// <summary>
        /// Configured output type; callers read it through ExceptionOutputType, which switches to
        /// Stack while debug mode is on.
        /// </summary>
        private ExceptionOutputType excOutputType;

        /// <summary>
        /// While true, HandleException and both warning methods count and collect their input;
        /// StartObserving sets it and StopObserving clears it.
        /// </summary>
        private bool observerActive;

        private int observerErrorCounter;

        private int observerWarningCounter;

        /// <summary>
        /// Null unless passed to the constructor; the DebugLogger getter then fills it with the
        /// shared standard logger.
        /// </summary>
        private ILogger debugLogger;

        private GARDETOR.Common.Core.FileSystem.IDirectoryPath _exceptionLoggerDirectoryPath;

        /// <summary>
        /// Null until first used, so the log file is only created when something is logged;
        /// ProductMainAssemblyChanged sets it back to null.
        /// </summary>
        private ILogger exceptionLogger;

        /// <summary>
        /// Shared by all handler instances; every lazy creation of an exception logger appends its
        /// path, including a recreation after ProductMainAssemblyChanged, so the same path can
        /// appear more than once.
        /// </summary>
        private volatile static System.Collections.Generic.List<GARDETOR.Common.Core.FileSystem.IFilePath> _currentExceptionHandlerLoggerPaths = new System.Collections.Generic.List<GARDETOR.Common.Core.FileSystem.IFilePath>();

        private System.Collections.Generic.List<System.Exception> observedExceptionsList = new System.Collections.Generic.List<System.Exception>();

        private System.Collections.Generic.List<string> observedWarningsList = new System.Collections.Generic.List<string>();

        /// <summary>
        /// Updated at the end of each handled exception, even when observing is off, and left
        /// unchanged while the handler is not initialized.
        /// </summary>
        private Exception lastException;

        private string lastWarning;

        /// <summary>
        /// Speichert, ob diese Klasse nach dem Programmstart initialisiert wurde.
        /// Hintergundinfo: Bei Initialisierung eines Exception Handler Objektes in der GARDETOR.Global.Core Stack (wenige Tage nach DCL 4.0 RC2 in Entwicklungsbranch implementiert), muss beachtet werden, ob der AuthorisationManager bereits Initialisiert ist (siehe Code Teil weiter unten).
        /// </summary>
        protected bool initialized;
        #endregion Fields

        #region Properties

        /// <summary>
        /// Debug mode forces full Stack output regardless of the configured type, so messages shown
        /// to users then also carry stack traces.
        /// </summary>
        public ExceptionOutputType ExceptionOutputType
        {
            get
            {
                if (GARDETOR.Common.Core.DebugMode.IsDebugMode)
                {
                    return GARDETOR.Common.Core.ExceptionOutputType.Stack;
                }
                else
                {
                    return this.excOutputType;
                }
            }
        }

        /// <summary>
        /// Falls back to the single process-wide logger of DebugLoggerProvider, so every handler
        /// built without its own logger writes to the same debug logger.
        /// </summary>
        public ILogger DebugLogger
        {
            get
            {
                if (debugLogger == null)
                {
                    debugLogger = DebugLoggerProvider.GetStandardLogger();
                }
                return debugLogger;
            }
        }

        /// <summary>
        /// Speichert das Directory des ExceptionLoggers. Aus Performance Gründen vorgehalten.
        /// </summary>
        public GARDETOR.Common.Core.FileSystem.IDirectoryPath ExceptionLoggerDirectoryPath
        {
            get
            {
                if (_exceptionLoggerDirectoryPath == null)
                {
                    // Standard Directory für lokale Logdateien
                    GARDETOR.Common.Core.FileSystem.IDirectoryPath path = GARDETOR.Global.Core.FileSystem.PathFactory.CreateDirectoryPath(GARDETOR.Common.Core.FileSystem.SpecialDirectoryPath.UserLocalAppData);
                    // For example, company name Example Company and a backslash separator give the
                    // subdirectory Example Company\Logs below the local application data folder;
                    // if no one answers OnRequestCompanyName, the company part is empty.
                    string directoryName = string.Format("{0}{1}Logs", GetCompanyName(), GARDETOR.Global.Core.FileSystem.DirectorySeparatorDefault);
                    _exceptionLoggerDirectoryPath = path.AppendDirectoryPath(directoryName);
                }
                return _exceptionLoggerDirectoryPath;
            }
        }
        internal ILogger ExceptionLogger
        {
            get
            {
                // wird hier erst geladen! -> Das Logfile wird erst angelegt, wenn es gebraucht wird im Fehlerfall
                if (exceptionLogger == null)
                {
                    DebugLogger.LogLine("ExceptionLogger of AExceptionHandler is null -> creating new ExceptionLogger...");
                    string exceptionLoggerFileName = "Exceptions.log";
                    string productName = GetProductName();
                    if (!string.IsNullOrEmpty(productName))
                    {
                        // With product name Viewer the file becomes Viewer Exceptions.log; without
                        // a product name it stays Exceptions.log.
                        exceptionLoggerFileName = string.Format("{0} {1}", productName, exceptionLoggerFileName);
                    }
                    var exceptionLoggerFilePath = GARDETOR.Global.Core.FileSystem.PathFactory.CreateFilePath(ExceptionLoggerDirectoryPath, exceptionLoggerFileName);
                    AExceptionHandler._currentExceptionHandlerLoggerPaths.Add(exceptionLoggerFilePath);
                    exceptionLogger = GARDETOR.Common.Core.Logging.LoggerFactory.CreateTextFileLogger(exceptionLoggerFilePath, GARDETOR.Common.Core.FileSystem.FileOperationFactory.CreateRenameToExtensionBakWhenGreater(512 * 1000));
                    // wenn der Prozeß durch eine Exception crashed, sind inhalte des loggers gespeichert obwohl der Stream eventuell nicht geschlossen wurde.
                    exceptionLogger.AutoFlush = true;
                    DebugLogger.LogLine(string.Format("ExceptionLogger in AExceptionHandler created at: {0}", exceptionLoggerFilePath.ToString()));
                }
                return exceptionLogger;
            }
        }
        /// <summary>
        /// Dropping the logger makes the next log call build a new one with the current product
        /// name in its file name, but the directory stays cached in _exceptionLoggerDirectoryPath
        /// and keeps the old company name.
        /// </summary>
        internal void ProductMainAssemblyChanged()
        {
            exceptionLogger = null;
        }

        public Exception LastException
        {
            get
            {
                return lastException;
            }
        }

        public string LastWarning
        {
            get
            {
                return lastWarning;
            }
        }
        #endregion Properties

        #region Events

        /// <summary>
        /// Raised after the entry is logged and before the observing bookkeeping, so subscribers
        /// see an exception that is already in the log.
        /// </summary>
        public event HandleException OnHandleException;

        public event HandleWarning OnHandleWarning;

        public event HandleWarningRequest OnHandleWarningRequest;

        internal delegate string RequestCompanyName();

        /// <summary>
        /// Anforderung des Firmennamens
        /// </summary>
        internal event RequestCompanyName OnRequestCompanyName;
        /// <summary>
        /// Returns null when nothing is subscribed; with several subscribers, the value of the last
        /// one invoked is returned. BasicFrame subscribes here to supply its company name.
        /// </summary>
        internal string GetCompanyName()
        {
            if (OnRequestCompanyName != null)
            {
                return OnRequestCompanyName.Invoke();
            }
            return null;
        }

        internal delegate string RequestProductName();
        internal event RequestProductName OnRequestProductName;

        /// <summary>
        /// Same rule as GetCompanyName, for the product name used as the log file prefix.
        /// </summary>
        internal string GetProductName()
        {
            if (OnRequestProductName != null)
            {
                return OnRequestProductName.Invoke();
            }
            return null;
        }

        #endregion Events

        #region Constructors

        /// <summary>
        /// Handlers built without an output type use Short, which yields only the message lines.
        /// </summary>
        public AExceptionHandler()
            : this(ExceptionOutputType.Short)
        {
            // delegated contructor
        }

        public AExceptionHandler(ExceptionOutputType exceptionOutputType)
            : this(exceptionOutputType, null)
        {
            // delegated contructor
        }

        public AExceptionHandler(ILogger debugLogger)
            :
            this(ExceptionOutputType.Short, debugLogger)
        {
            // delegated contructor
        }

        public AExceptionHandler(ExceptionOutputType exceptionOutputType, ILogger debugLogger)
        {
            // The flag is read only once, here; nothing in this class updates it later, so a
            // handler built before the authorization manager was initialized ignores every Handle
            // call for its whole life.
            this.initialized = Global.Core.AuthorizationManagerDefault.Initialized;
            this.excOutputType = exceptionOutputType;
            this.debugLogger = debugLogger;
        }
        #endregion Constructors

        #region Methods

        /// <summary>
        /// Uses the effective output type, so the text depends on debug mode; the string starts
        /// empty because GetMsg rejects a null buffer.
        /// </summary>
        public virtual string GetExceptionMessage(Exception e)
        {
            string exceptionMessage = "";

            this.GetMsg(e, this.ExceptionOutputType, false, ref exceptionMessage);

            return exceptionMessage;
        }

        /// <summary>
        /// Always Stack form, used for the log file whatever the configured type.
        /// </summary>
        private string GetExceptionMessageStack(Exception e)
        {
            string exceptionMessageStack = "";

            this.GetMsg(e, GARDETOR.Common.Core.ExceptionOutputType.Stack, false, ref exceptionMessageStack);

            return exceptionMessageStack;
        }

        /// <summary>
        /// Each entry is two lines: a timestamp from DateTime.Now, then the full Stack-form text.
        /// Unlike the Handle methods it does not check initialized, so it writes even before
        /// authorization is ready.
        /// </summary>
        public void LogException(Exception e)
        {
            // es sollen immer alle Informationen ins Logfile
            var exceptionMessageStack = this.GetExceptionMessageStack(e);
            // Exception im Logger Schreiben
            ExceptionLogger.LogLine(DateTime.Now.ToString());
            ExceptionLogger.LogLine(exceptionMessageStack);
        }

        public virtual void HandleException(Exception e)
        {
            // solange das AuthoerizationManagerDefault nicht gesetzt ist wird das Error Logging für diese Klasse nicht gebraucht.
            if (this.initialized == false)
            {
                // Returns before logging, events, observing and LastException, so nothing of this
                // call is recorded.
                return;
            }

            // es sollen immer alle Informationen ins Logfile
            this.LogException(e);
            if (OnHandleException != null)
            {
                OnHandleException(e);
            }

            // Counted only while observing; the list keeps the exception object itself.
            if (this.observerActive)
            {
                this.observerErrorCounter++;
                this.observedExceptionsList.Add(e);
            }
            this.lastException = e;
        }

        public virtual void HandleWarning(string warning)
        {
            // solange das AuthoerizationManagerDefault nicht gesetzt ist wird das Error Logging für diese Klasse nicht gebraucht.
            if (this.initialized == false)
            {
                return;
            }

            // es sollen immer alle Informationen ins Logfile
            ExceptionLogger.LogLine(DateTime.Now.ToString());
            ExceptionLogger.LogLine(warning);
            // Warnings also go to the debug logger, which HandleException does not do.
            DebugLogger.LogLine(warning);

            if (OnHandleWarning != null)
            {
                OnHandleWarning(warning);
            }

            if (this.observerActive)
            {
                this.observerWarningCounter++;
                this.observedWarningsList.Add(warning);
            }
            this.lastWarning = warning;
        }

        public virtual bool HandleWarningRequest(string warning)
        {
            // solange das AuthoerizationManagerDefault nicht gesetzt ist wird das Error Logging für diese Klasse nicht gebraucht.
            if (this.initialized == false)
            {
                // An uninitialized handler answers false, as if the request were declined.
                return false;
            }

            ExceptionLogger.LogLine(DateTime.Now.ToString());
            ExceptionLogger.LogLine(warning);
            DebugLogger.LogLine(warning);

            if (OnHandleWarningRequest != null)
            {
                // Any value the subscribers return is ignored; once logged, this base method
                // always answers true.
                OnHandleWarningRequest(warning);
            }

            if (this.observerActive)
            {
                this.observerWarningCounter++;
                this.observedWarningsList.Add(warning);
            }
            this.lastWarning = warning;
            return true;
        }

        /// <summary>
        /// These three DoNotShowAgain variants have no base behavior and throw
        /// NotImplementedException unless a derived handler overrides them.
        /// </summary>
        public virtual void HandleExceptionDoNotShowAgain(IDoNotShowAgainObject doNotShowAgainObject, Exception e)
        {
            throw new NotImplementedException("Methode muss überschrieben werden");
        }
        public virtual void HandleWarningDoNotShowAgain(IDoNotShowAgainObject doNotShowAgainObject, string warning)
        {
            throw new NotImplementedException("Methode muss überschrieben werden");
        }

        public virtual bool HandleWarningRequestDoNotShowAgain(IDoNotShowAgainObject doNotShowAgainObject, string warning)
        {
            throw new NotImplementedException("Methode muss überschrieben werden");
        }

        /// <summary>
        /// Resets the counters and both lists, so each observing period starts from zero; the lists
        /// stay filled after StopObserving until the next start.
        /// </summary>
        public void StartObserving()
        {
            this.observerActive = true;
            this.observerWarningCounter = 0;
            this.observerErrorCounter = 0;
            this.observedWarningsList.Clear();
            this.observedExceptionsList.Clear();
        }

        public bool StopObserving()
        {
            int errorCount;
            int warningCount;
            return StopObserving(out errorCount, out warningCount);
        }

        /// <summary>
        /// Reports true when at least one exception was handled during observing; for example, 0
        /// errors and 3 warnings give false with warningCount 3.
        /// </summary>
        public bool StopObserving(out int errorCount, out int warningCount)
        {
            errorCount = observerErrorCounter;
            warningCount = observerWarningCounter;
            observerActive = false;
            // wird nur die Anzahl der Fehler zurück gegeben, da es mehrere Warnungen geben darf, ohne dass die Funktion false zurück gibt.
            if (errorCount > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the live internal list, not a copy, so later handling while observing changes
        /// what callers see.
        /// </summary>
        public System.Collections.Generic.IList<System.Exception> ObservedExceptions
        {
            get
            {
                return observedExceptionsList;
            }
        }

        public System.Collections.Generic.IList<string> ObservedWarnings
        {
            get
            {
                return observedWarningsList;
            }
        }

        /// <summary>
        /// Appends to msg rather than returning, so recursive calls for inner exceptions and
        /// exception lists all build one string. Example in Short form: an exception with message
        /// Boom adds Boom plus a newline and stops.
        /// </summary>
        private void GetMsg(Exception e, ExceptionOutputType outputType, bool isInnerException, ref string msg)
        {
            // A TargetInvocationException is skipped and its inner exception is formatted in its
            // place, without the InnerException header because isInnerException is passed as
            // false.
            if (e is System.Reflection.TargetInvocationException && e.InnerException != null)
                this.GetMsg(e.InnerException, outputType, false, ref msg);
            else
            {
                if (msg == null)
                    throw new Exception("Programmatischer Fehler: msg Objekt darf nicht null sein!");

                if (isInnerException)
                {
                    msg = msg + Environment.NewLine;
                    msg = msg + "InnerException:";
                    msg = msg + Environment.NewLine;
                }

                msg = msg + e.Message + Environment.NewLine;

                // Short form ends here, so inner exceptions and stack are never part of Short
                // output.
                if (outputType == ExceptionOutputType.Short)
                    return;

                msg = msg + e.GetType().FullName.ToString();
                msg = msg + Environment.NewLine + "Quelle: " + e.Source;
                msg = msg + Environment.NewLine + "Helplink: " + e.HelpLink;

                if (e.Data != null && e.Data.Count > 0)
                {
                    msg = msg + Environment.NewLine + "Daten:";
                    foreach (System.Collections.DictionaryEntry item in e.Data)
                    {
                        // A Data entry whose value is a List of Exception is expanded by
                        // formatting each listed exception in turn between start and end markers;
                        // other entries print as key = value, with Null for a missing value.
                        var dataValue = item.Value as System.Collections.Generic.List<Exception>;
                        if (dataValue != null)
                        {
                            msg = msg + Environment.NewLine + "# ExceptionList Start #";
                            foreach (var ex in dataValue)
                            {
                                msg = msg + Environment.NewLine;
                                this.GetMsg(ex, outputType, false, ref msg);
                            }
                            msg = msg + "# ExceptionList End #" + Environment.NewLine;
                        }
                        else
                        {
                            msg = msg + string.Format("{0}{1} = {2}", Environment.NewLine, item.Key, item.Value != null ? item.Value : "Null");
                        }
                    }
                }

                msg = msg + Environment.NewLine;

                // Detail adds inner exceptions but no stack; any other type, such as Stack, adds
                // the stack trace and then the inner exceptions.
                if (outputType == ExceptionOutputType.Detail)
                {
                    if (e.InnerException != null)
                        this.GetMsg(e.InnerException, outputType, true, ref msg);
                }
                else
                {
                    msg = msg + "Stack:" + Environment.NewLine;

                    string stackTrace = e.StackTrace;
                    if (string.IsNullOrEmpty(stackTrace))
                    {
                        // An exception that was never thrown has no stack trace, so the current
                        // call stack from ReflectionManager is used instead.
                        stackTrace = GARDETOR.Global.Core.Reflection.ReflectionManager.GetStackTrace(1);
                    }

                    // Turns the two characters backslash and n into real line breaks.
                    stackTrace = stackTrace.Replace("\\n", Environment.NewLine);
                    msg = msg + stackTrace;

                    msg = msg + Environment.NewLine;

                    if (e.InnerException != null)
                        GetMsg(e.InnerException, outputType, true, ref msg);
                }
            }
        }
        #endregion Methods

        /// <summary>
        /// Process-wide, lazily filled logger cache shared by every handler instance.
        /// </summary>
        private static class DebugLoggerProvider
        {
            #region Fields

            private static ILogger standardLogger;

            private static System.Collections.Generic.Dictionary<GARDETOR.Common.Core.FileSystem.IFilePath, ILogger> loggerDict;

            #endregion Fields

            #region Methods

            public static ILogger GetStandardLogger()
            {
                if (standardLogger == null)
                {
                    standardLogger = new GARDETOR.Common.Core.Logging.DebugLogger(true);
                }
                return standardLogger;
            }

            /// <summary>
            /// Returns one DebugLogger per file path, created on first request and reused
            /// afterwards; whether two paths match is decided by the equality of the IFilePath
            /// type.
            /// </summary>
            public static ILogger GetLogger(GARDETOR.Common.Core.FileSystem.IFilePath file)
            {
                if (loggerDict == null)
                {
                    loggerDict = new System.Collections.Generic.Dictionary<GARDETOR.Common.Core.FileSystem.IFilePath, ILogger>();
                }
                if (loggerDict.ContainsKey(file))
                {
                    return loggerDict[file];
                }
                else
                {
                    ILogger newLogger = new GARDETOR.Common.Core.Logging.DebugLogger(file.RawPathCorrected, true);
                    loggerDict.Add(file, newLogger);
                    return newLogger;
                }
            }

            #endregion Methods
        }
    }
}
