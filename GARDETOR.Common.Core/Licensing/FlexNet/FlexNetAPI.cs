/*
 * Wraps the native FlexNet client library behind managed methods. The first call to any method
 * that touches the library loads three DLLs found beneath the executing assembly's folder and
 * binds their exports to cdecl delegates. It then initialises a handle, creates a job, and sets
 * attributes with "." as licence path and a revocation callback. Check-outs and check-ins are
 * reference-counted per lower-cased feature name, so repeated check-outs of one feature share a
 * single native licence that is returned only when the last holder checks in. Wrapper-level native
 * failures become LicensingExceptionFN. Dispose frees the job and handle and clears the loaded
 * flag, so a later call loads and initialises again.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using Core = GARDETOR.Common.Core;
using Flex = GARDETOR.Common.Core.Licensing.FlexNet;

namespace GARDETOR.Common.Core.Licensing.FlexNet
{
    using Global = GARDETOR.Global.Core;

    /// <summary>
    /// Signals that the licence server revoked a feature.
    /// </summary>
    /// <param name="featureName">The featurename.</param>
    internal delegate void LicenceRevoked(string featureName);

    /// <summary>
    /// .NET wrapper for the native Flexera FlexNet Publisher License Manager library.
    /// Features mainly LicenceExceptions, Check-in, Check-out of licenses.
    /// </summary>
    internal class FlexNetAPI : IDisposable, Core.IBasic
    {
        #region Delegates

        /// <summary>
        /// Each delegate signature must match its native export exactly. Most return a
        /// ReturnValueAPI status that the calling method turns into an exception when it is not
        /// Success.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate ReturnValueAPI InitHandleDelegate();

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate ReturnValueAPI ReleaseHandleDelegate();

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate ReturnValueAPI CreateJobDelegate();

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate ReturnValueAPI FreeJobDelegate();

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate ReturnValueAPI SetAttributesDelegate([MarshalAs(UnmanagedType.LPStr)] string licencePath, int userExitCallHandle, int searchTrustedStorageFirst);

        /// <summary>
        /// Returns int rather than ReturnValueAPI because, besides the wrapper codes, the result
        /// can be a FlexNet error number such as -15 or -5. CheckOut passes such numbers back, and
        /// LicenceServerFN.AnalyseFlexNetError maps them.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int CheckOutDelegate([MarshalAs(UnmanagedType.LPStr)] string featureName, [MarshalAs(UnmanagedType.LPStr)] string featureVersion, int lincenceCount);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate ReturnValueAPI CheckInDelegate([MarshalAs(UnmanagedType.LPStr)] string featureName);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate ReturnValueAPI GetVersionDelegate();

        /// <summary>
        /// Returns a pointer to a native record with the FeatureConfigAPI layout. GetFeatureConfig
        /// copies that record into managed memory at once.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate IntPtr GetFeatureConfigDelegate([MarshalAs(UnmanagedType.LPStr)] string featureName);

        /// <summary>
        /// Returns a pointer to ANSI text describing the most recent native failure.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate IntPtr GetLastErrorStringDelegate();

        /// <summary>
        /// The native side calls this with a feature name when a licence is revoked. SetAttributes
        /// binds it to LicenceRevoked.
        /// </summary>
        private delegate int UserExitCall([MarshalAs(UnmanagedType.LPStr)] string featureName);
        #endregion

        #region Enums

        /// <summary>
        /// Native values reflecting the FlexNet return value states.
        /// </summary>
        private enum ReturnValueAPI
        {
            /// <summary>
            /// Success is 0. Failed, JobHandleNull and PointerNull follow as 1, 2 and 3, and
            /// CheckOut tells the last two apart from FlexNet error codes.
            /// </summary>
            Success = 0,
            Failed,
            JobHandleNull,
            PointerNull
        }

        #endregion

        #region Structs

        /// <summary>
        /// Field order and sizes define the marshalled layout: the config type first, then two
        /// inline strings of at most 12 characters each. Both strings hold dates parsed with an
        /// English culture, and an empty string means no date was given.
        /// </summary>
        private struct FeatureConfigAPI
        {
            public ConfigType _configType;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string _date;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string _startDate;
            public FeatureConfigAPI(ConfigType type, string date, string startDate)
            {
                this._configType = type;
                this._date = date;
                this._startDate = startDate;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Created lazily through BasicFrameFactory on the first read when no frame exists yet.
        /// </summary>
        private Core.IBasicFrame _basicFrame = null;

        public Core.IBasicFrame BasicFrame
        {
            get
            {
                if (this._basicFrame == null)
                {
                    this._basicFrame = Global.BasicFrameFactory.Create();
                }
                return this._basicFrame;
            }
            set
            {
                // The setter reads BasicFrame first. The constructor's assignment therefore
                // creates a default frame and then updates it with the frame it was passed, rather
                // than storing that reference.
                this.BasicFrame.UpdateClass(value);
            }
        }

        /// <summary>
        /// Callers compare CheckOut's result with this value, which is 0.
        /// </summary>
        public static int Success = (int)ReturnValueAPI.Success;

        /// <summary>
        /// storage for checked out licenses: key: feature name in lower case, value: number of checked-out licenses by this object
        /// </summary>
        private Dictionary<string, int> _checkedOutLicences = new Dictionary<string, int>();

        /// <summary>
        /// The two dependency libraries are loaded before lmgract.dll, and all three stay
        /// referenced by these fields until Dispose clears them.
        /// </summary>
        private Core.UnmanagedProgramming.IUnmanagedLibrary _flexNetAPIDependendyLmgractLibFNP;
        private Core.UnmanagedProgramming.IUnmanagedLibrary _flexNetAPIDependendyFNPActInstaller;
        private Core.UnmanagedProgramming.IUnmanagedLibrary _flexNetAPI;

        private FlexNetAPI.CheckInDelegate _checkIn;
        private FlexNetAPI.CheckOutDelegate _checkOut;
        private FlexNetAPI.CreateJobDelegate _createJob;
        private FlexNetAPI.FreeJobDelegate _freeJob;
        private FlexNetAPI.GetVersionDelegate _getVersion;
        private FlexNetAPI.InitHandleDelegate _initHandle;
        private FlexNetAPI.ReleaseHandleDelegate _releaseHandle;
        private FlexNetAPI.SetAttributesDelegate _setAttributes;
        private FlexNetAPI.GetFeatureConfigDelegate _getFeatureConfig;
        private FlexNetAPI.GetLastErrorStringDelegate _getLastErrorString;

        /// <summary>
        /// The callback delegate is kept in a field so it stays reachable while native code holds
        /// the function pointer made from it. If the delegate were garbage-collected, the native
        /// library would call into freed memory.
        /// </summary>
        private FlexNetAPI.UserExitCall _userExitCall;
        private IntPtr _userExitCallHandle = IntPtr.Zero;

        /// <summary>
        /// LoadUnmanagedLibrary sets this flag before it calls InitHandle, CreateJob and
        /// SetAttributes, so their own LoadUnmanagedLibrary calls return early. Dispose resets it.
        /// </summary>
        private bool _unmanagedLibraryLoaded = false;

        /// <summary>
        /// A fixed English culture makes the native date strings parse the same way whatever the
        /// user's locale is.
        /// </summary>
        private CultureInfo _parseCulture = CultureInfo.CreateSpecificCulture("en");

        #endregion
        #region Events

        /// <summary>
        /// This event gets triggered when the license server revokes a feature.
        /// </summary>
        public event LicenceRevoked OnLicenceRevoked;

        /// <summary>
        /// This is called when flex net renews, upgrades or downgrades our licence. 
        /// This method calls the LicenceRevoke event.
        /// </summary>
        /// <param name="featureName">
        /// The featurename.
        /// </param>
        private int LicenceRevoked(string featureName)
        {
            // Raises the event synchronously. Each subscribed ALicenceCheckoutFN compares the name
            // with its own feature and ignores the rest. The native caller always receives 0.
            if (this.OnLicenceRevoked != null)
            {
                this.OnLicenceRevoked(featureName);
            }
            return 0;
        }

        #endregion
        #region Constructors

        /// <summary>
        /// Creates the wrapper. The native library is loaded on first use.
        /// </summary>
        /// <param name="bf">basic frame</param>
        public FlexNetAPI(Core.IBasicFrame bf)
        {
            // The constructor does not touch the native library. Loading is deferred until the
            // first call that needs it.
            this.BasicFrame = bf;
        }

        #endregion

        #region Implementation

        /// <summary>
        /// Terminates the handle and releases the allocated resources.
        /// </summary>
        public void Dispose()
        {
            // Dispose does nothing if the library was never loaded. Otherwise it frees the job
            // before releasing the handle, the reverse of their creation order in
            // LoadUnmanagedLibrary.
            if (this._unmanagedLibraryLoaded)
            {
                this.FreeJob();
                this.ReleaseHandle();

                // Only the references are dropped here. The reference counts in
                // _checkedOutLicences are left unchanged.
                this._flexNetAPI = null;
                this._flexNetAPIDependendyFNPActInstaller = null;
                this._flexNetAPIDependendyLmgractLibFNP = null;
                this._unmanagedLibraryLoaded = false;
            }
        }

        /// <summary>
        /// Returns a previously allocated license to its original pool.
        /// </summary>
        /// <param name="featureName">feature name</param>
        public void CheckIn(string featureName)
        {
            // Loads the library on demand, so checking in before any check-out still runs the
            // whole initialisation.
            this.LoadUnmanagedLibrary();

            lock (this._checkedOutLicences)
            {
                // Überblick haben, welche Features schon ausgecheckt worden sind und bestimmte Features nur dann raus geben, falls sie nicht schon ausgecheckt worden sind
                // und sie raus geben, wenn der letzte, der sie `Checkt(e) out`.
                string key = featureName.ToLower();
                // Suppose "Foo" was checked out twice, giving a count of 2. The first CheckIn
                // lowers the count to 1 and returns without calling FlexNet. The second lowers it
                // to 0, removes the key and calls the native check-in. A name with no entry skips
                // the counting and goes straight to the native check-in.
                if (this._checkedOutLicences.ContainsKey(key))
                {
                    this._checkedOutLicences[key] = this._checkedOutLicences[key] - 1;
                    if (this._checkedOutLicences[key] == 0)
                    {
                        this._checkedOutLicences.Remove(key);
                    }
                    else
                    {
                        return;
                    }
                }
            }
            // The native check-in runs after the lock has been released.
            ReturnValueAPI retVal = this._checkIn(featureName);
            if (retVal != ReturnValueAPI.Success)
            {
                throw new Core.Licensing.LicensingExceptionFN((int)retVal);
            }
        }

        /// <summary>
        /// Allocates a license from one of the available variations.
        /// </summary>
        /// <param name="featureName">Name of the feature, to be checked out.</param>
        /// <param name="featureVersion">feature version</param>
        /// <param name="licenceCount">The number of licences that should be checked out</param>
        /// <returns>Returns <see cref="Success"/> or the FlexNet error code</returns>
        /// <exception cref="Core.Licensing.LicensingExceptionFN"/>
        public int CheckOut(string featureName, string featureVersion, int licenceCount)
        {
            // Loads and initialises the library on the first check-out.
            this.LoadUnmanagedLibrary();

            lock (this._checkedOutLicences)
            {
                // Überblick haben, welche Features schon ausgecheckt worden sind und diese dann nur noch um 1 verringern, statt gleich komplett 
                // auszuchecken
                string key = featureName.ToLower();
                // Names are compared in lower case, so a check-out of "FOO" after "foo" only
                // raises the count. A repeat returns Success without asking FlexNet, and its
                // version and licenceCount are ignored.
                if (this._checkedOutLicences.ContainsKey(key))
                {
                    this._checkedOutLicences[key] = this._checkedOutLicences[key] + 1;
                    return Success;
                }

                // The native check-out runs inside the lock, so two threads cannot both check out
                // the same not-yet-counted feature natively.
                int retVal = this._checkOut(featureName, featureVersion, licenceCount);

                switch (retVal)
                {
                    // Only a result of 0 records the feature, with a count of 1.
                    case 0:
                        {
                            this._checkedOutLicences.Add(key, 1);
                            return Success;
                        }
                    // JobHandleNull and PointerNull mean the native call could not run at all.
                    // They are logged and thrown instead of returned.
                    case (int)ReturnValueAPI.JobHandleNull :
                        {
                            string message = string.Format("Programmatischer Fehler bei FlexNetAPI.CheckOut() FeatureName '{0}'. FeatureVersion '{1}': JobHandle is null", featureName == null ? "null" : featureName, featureVersion == null ? "null" : featureVersion);
                            this.BasicFrame.DebugLogger.LogLine(message);
                            throw new Core.Licensing.LicensingExceptionFN(retVal, message);
                        }
                    case (int)ReturnValueAPI.PointerNull :
                        {
                            string message = string.Format("Programmatischer Fehler bei FlexNetAPI.CheckOut() FeatureName '{0}'. FeatureVersion '{1}': At least one pointer is null", featureName == null ? "null" : featureName, featureVersion == null ? "null" : featureVersion);
                            this.BasicFrame.DebugLogger.LogLine(message);
                            throw new Core.Licensing.LicensingExceptionFN(retVal, message);
                        }
                    // Any other code, including FlexNet error numbers and Failed, is returned
                    // unchanged and nothing is recorded. The caller can then read
                    // GetLastErrorString and try another feature.
                    default :
                        {
                            return retVal;
                        }
                }            
            }
        }

        /// <summary>
        /// Allocates memory for the object pointed to by the handle and associates it with the handle.
        /// </summary>
        private void CreateJob()
        {
            // Wraps the native job creation, which LoadUnmanagedLibrary runs once right after
            // InitHandle.
            this.LoadUnmanagedLibrary();

            ReturnValueAPI retVal = this._createJob();
            if (retVal != ReturnValueAPI.Success)
            {
                throw new Core.Licensing.LicensingExceptionFN((int)retVal);
            }
        }

        /// <summary>
        /// Deallocates resources associated with a previously created job.
        /// </summary>
        private void FreeJob()
        {
            // Called from Dispose. A failure here throws before ReleaseHandle runs.
            this.LoadUnmanagedLibrary();

            ReturnValueAPI retVal = this._freeJob();
            if (retVal != ReturnValueAPI.Success)
            {
                throw new Core.Licensing.LicensingExceptionFN((int)retVal);
            }
        }

        /// <summary>
        /// Calls the FlexNet version function and throws if it fails.
        /// </summary>
        public void GetVersion()
        {
            // Only checks that the native version call succeeds. No version value is returned.
            this.LoadUnmanagedLibrary();

            ReturnValueAPI retVal = this._getVersion();
            if (retVal != ReturnValueAPI.Success)
            {
                throw new Core.Licensing.LicensingExceptionFN((int)retVal);
            }
        }

        /// <summary>
        /// Allocates a new client handle. As long as the handle is valid, you can perform operations against it.
        /// Invalid handles are detected and reported by the functions.
        /// </summary>
        private void InitHandle()
        {
            this.LoadUnmanagedLibrary();

            ReturnValueAPI retVal = this._initHandle();
            if (retVal != ReturnValueAPI.Success)
            {
                throw new Core.Licensing.LicensingExceptionFN((int)retVal);
            }
        }

        /// <summary>
        /// Releases all memory allocated on behalf of the handle. Subsequent attempts to
        /// use the handle will cause run-time errors.
        /// </summary>
        private void ReleaseHandle()
        {
            this.LoadUnmanagedLibrary();

            ReturnValueAPI retVal = this._releaseHandle();
            if (retVal != ReturnValueAPI.Success)
            {
                throw new Core.Licensing.LicensingExceptionFN((int)retVal);
            }
        }

        /// <summary>
        /// Establishes client settings indicated by the job handle and registers the callback for revoked licences.
        /// </summary>
        /// <param name="licencePath">indicates how we want to access our licences: a license file, a port@host, a license server system
        /// or a list of these. A path to a directory containing a license file or the license file itself is also possible.
        /// </param>
        /// <param name="searchTrustedStorageFirst">whether the trusted storage is searched before the licence path.</param>
        private void SetAttributes(string licencePath, bool searchTrustedStorageFirst)
        {
            this.LoadUnmanagedLibrary();

            // Assigning the field before taking the function pointer is what keeps the callback
            // alive.
            this._userExitCall = new UserExitCall(this.LicenceRevoked);
            this._userExitCallHandle = Marshal.GetFunctionPointerForDelegate(this._userExitCall);
            // The callback's function pointer is passed as an int, and the trusted-storage flag is
            // passed as 1 or 0.
            ReturnValueAPI retVal = this._setAttributes(licencePath, (int)this._userExitCallHandle, searchTrustedStorageFirst ? 1 : 0);
            if (retVal != ReturnValueAPI.Success)
            {
                throw new Core.Licensing.LicensingExceptionFN((int)retVal);
            }
        }

        /// <summary>
        /// Gets the feature configuration
        /// </summary>
        /// <param name="featureName">Name of the feature</param>
        /// <returns>Returns the feature configuration</returns>
        public FeatureConfig GetFeatureConfig(string featureName)
        {
            this.LoadUnmanagedLibrary();

            // Copies the native record into a managed struct straight after the call, before any
            // further native call can change it.
            FeatureConfigAPI featCfg = (FeatureConfigAPI)Marshal.PtrToStructure(this._getFeatureConfig(featureName), typeof(FeatureConfigAPI));

            // Safe start date conversion
            DateTime startDate;
            if (featCfg._startDate != "")
            {
                // The date is parsed with the fixed English culture. A string that does not parse
                // throws FormatException out of this method.
                startDate = DateTime.Parse(featCfg._startDate, this._parseCulture);
            }
            else
            {
                startDate = DateTime.MinValue ; // No start date given
            }

            // Safe expiration date convertion
            DateTime expirationDate;
            if (featCfg._date != "")
            {
                expirationDate = DateTime.Parse(featCfg._date, this._parseCulture);
                if (expirationDate < DateTime.Now.Date)
                {
                    expirationDate = DateTime.MaxValue;
                }
            }
            else
            {
                expirationDate = DateTime.MinValue; // No expiration date given
            }
            return new FeatureConfig(featCfg._configType, startDate, expirationDate);
        }

        /// <summary>
        /// LicenceServerFN calls this right after a failed CheckOut, so the text describes that
        /// failure.
        /// </summary>
        public string GetLastErrorString()
        {
            return Marshal.PtrToStringAnsi(this._getLastErrorString());
        }
        #endregion
        #region Native methods loaded into dotnet

        /// <summary>
        /// Configures and establishes the library and overall settings for the operation of FlexNet Publisher.
        /// </summary>
        private void LoadUnmanagedLibrary()
        {
            // The lock makes concurrent first calls load and initialise only once. The other
            // threads wait, and after the first thread finishes they see the flag already set.
            lock (this._loadUnmanagedLibraryLock)
            {
                if (this._unmanagedLibraryLoaded)
                {
                    return;// Already loaded, doing nothing
                }

                // Any missing library makes GetUnmanagedLibrary throw FileNotFoundException. The
                // flag then stays false, so the next call tries the whole load again.
                this._flexNetAPIDependendyLmgractLibFNP = this.GetUnmanagedLibrary("lmgract_libFNP.dll", null);
                this._flexNetAPIDependendyFNPActInstaller = this.GetUnmanagedLibrary("FNP_Act_Installer.dll", null);

                // Only lmgract.dll gets a file identifier. It is read from an embedded resource
                // and passed to the library factory together with the path.
                Core.FileSystem.IFileIdentifier lmgractFileIdentifier = GetFlexNetAPIFileIdentifier();
                this._flexNetAPI = this.GetUnmanagedLibrary("lmgract.dll", lmgractFileIdentifier);

                // Init Delegates
                this._initHandle = this._flexNetAPI.GetMethodDelegate("FNP_InitHandle", typeof(FlexNetAPI.InitHandleDelegate)) as FlexNetAPI.InitHandleDelegate;
                this._releaseHandle = this._flexNetAPI.GetMethodDelegate("FNP_CleanupHandle", typeof(FlexNetAPI.ReleaseHandleDelegate)) as FlexNetAPI.ReleaseHandleDelegate;
                this._createJob = this._flexNetAPI.GetMethodDelegate("FNP_CreateJob", typeof(FlexNetAPI.CreateJobDelegate)) as FlexNetAPI.CreateJobDelegate;
                this._freeJob = this._flexNetAPI.GetMethodDelegate("FNP_FreeJob", typeof(FlexNetAPI.FreeJobDelegate)) as FlexNetAPI.FreeJobDelegate;
                this._setAttributes = this._flexNetAPI.GetMethodDelegate("FNP_SetAttributes", typeof(FlexNetAPI.SetAttributesDelegate)) as FlexNetAPI.SetAttributesDelegate;
                // The export names must match the native library exactly. CheckOut is bound to
                // FNP_CheckOut_GI and CheckIn to FNP_checkin.
                this._checkOut = this._flexNetAPI.GetMethodDelegate("FNP_CheckOut_GI", typeof(FlexNetAPI.CheckOutDelegate)) as FlexNetAPI.CheckOutDelegate;
                this._checkIn = this._flexNetAPI.GetMethodDelegate("FNP_checkin", typeof(FlexNetAPI.CheckInDelegate)) as FlexNetAPI.CheckInDelegate;
                this._getVersion = this._flexNetAPI.GetMethodDelegate("FNP_GetVersion", typeof(FlexNetAPI.GetVersionDelegate)) as FlexNetAPI.GetVersionDelegate;
                this._getFeatureConfig = this._flexNetAPI.GetMethodDelegate("FNP_GetFeatureConfig", typeof(FlexNetAPI.GetFeatureConfigDelegate)) as FlexNetAPI.GetFeatureConfigDelegate;
                this._getLastErrorString = this._flexNetAPI.GetMethodDelegate("FNP_errstring", typeof(FlexNetAPI.GetLastErrorStringDelegate)) as FlexNetAPI.GetLastErrorStringDelegate;

                // 3.) Mark Unmanaged Library as loaded
                this._unmanagedLibraryLoaded = true;

                // To prevent native exceptions, we need to ensure that every call to native wrappers methods is possible
                this.InitHandle();
                // InitHandle, CreateJob and SetAttributes must run in this order, because each
                // uses what the previous call set up. Their nested LoadUnmanagedLibrary calls
                // re-enter this lock, which Monitor allows on the same thread, and return early
                // because the flag is already set.
                this.CreateJob();
                // "." is the licence path, and trusted storage is searched before it.
                this.SetAttributes(".", true);
            }
        }

        /// <summary>
        /// Searches beneath the executing assembly's folder for files named libraryName, subfolders
        /// included, and uses the first match. No match throws FileNotFoundException carrying the
        /// library name.
        /// </summary>
        private Core.UnmanagedProgramming.IUnmanagedLibrary GetUnmanagedLibrary(string libraryName, Core.FileSystem.IFileIdentifier fileIdentifier)
        {
            Core.FileSystem.IDirectoryPath startupDirectory = Global.Reflection.ReflectionManager.GetAssemblyFilePath(Global.Reflection.ReflectionManager.GetExecutingAssembly()).ParentDirectoryPath;
            IList<Core.FileSystem.IFilePath> files = Global.FileSystem.FileSystemManager.GetFiles(startupDirectory, libraryName, true);
            if (files == null || files.Count == 0)
            {
                throw new FileNotFoundException(libraryName);
            }
            Core.FileSystem.IFilePath filePath = files[0];
            if (fileIdentifier == null)
            {
                return Core.UnmanagedProgramming.UnmanagedLibraryFactory.Create(filePath);
            }
            else
            {
                return Core.UnmanagedProgramming.UnmanagedLibraryFactory.Create(filePath, fileIdentifier);
            }
        }

        private Core.FileSystem.IFileIdentifier GetFlexNetAPIFileIdentifier()
        {
            // The resource is read as a UTF-8 binary serialization stream and deserialized into
            // the identifier for lmgract.dll.
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("GARDETOR.Common.Core.Licensing.FlexNet.lmgract_fileidentifier.bin"))
            {
                Core.Data.ISerializationStreamReader reader = Global.Data.SerializationStreamManipulatorFactory.CreateSerializationStreamReaderBinary(stream, Encoding.UTF8);
                return Core.FileSystem.FileIdentifierFactory.CreateSerializer().Deserialize(reader);
            }
        }

        /// <summary>
        /// Lock guarding the lazy loading of the native library in <see cref="LoadUnmanagedLibrary"/>.
        /// </summary>
        private object _loadUnmanagedLibraryLock = new object();

        #endregion
    }
}
