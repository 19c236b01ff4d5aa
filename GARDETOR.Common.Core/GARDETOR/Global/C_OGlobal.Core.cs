/*
 * Holds the process-wide shared services as static properties: authorization, basic frame and
 * culture values are created on first read. The environment services such as Reflection,
 * FileSystem or TaskManagement are plain properties that stay null until the application assigns
 * them. The culture helpers use the main-thread dispatcher of TaskManagement, so that service must
 * be set before CultureGUI is first read.
 */
namespace GARDETOR.Global
{
    using System.Globalization;
    using GARDETOR.Common.Core;
    using GARDETOR.Common.Core.Licensing;
    using GARDETOR.Common.Core.Registry;

    /// <summary>
    /// Core Global Stuff
    /// </summary>
    public static class Core
    {
        #region Fields

        private static IAuthorizationManagerFactory _authorizationManagerFactory;

        private static IBasicFrameFactory _basicFrameFactory;

        private static IAuthorizationManager _authorizationManagerDefault;

        private static CultureInfo _culture;

        private static CultureInfo _cultureSerialization;

        private static IBasicFrame _basicFrameDefault;

        #endregion Fields

        #region Delegates

        private delegate CultureInfo GetCultureInforFromMainThreadDelegate();

        private delegate void SetCultureInfoMainThreadDelegate(CultureInfo culture);

        #endregion Delegates

        #region Properties

        public static IEnvironmentReflection Reflection
        {
            get; set;
        }

        /// <summary>
        /// Created by AuthorizationManagerFactory on first read and replaceable through the setter;
        /// AExceptionHandler reads its Initialized flag in each constructor, while DebugMode keeps
        /// the instance it read when that type was first initialized.
        /// </summary>
        public static IAuthorizationManager AuthorizationManagerDefault
        {
            get
            {
                if (_authorizationManagerDefault == null)
                {
                    _authorizationManagerDefault = AuthorizationManagerFactory.Create();
                }
                return _authorizationManagerDefault;
            }
            set
            {
                _authorizationManagerDefault = value;
            }
        }

        public static IAuthorizationManagerFactory AuthorizationManagerFactory
        {
            get
            {
                if (_authorizationManagerFactory == null)
                {
                    _authorizationManagerFactory = new AuthorizationManagerFactory();
                }
                return _authorizationManagerFactory;
            }
        }

        /// <summary>
        /// Lazily creates the internal BasicFrameFactory; there is no setter, so the default frame
        /// always comes from it.
        /// </summary>
        public static IBasicFrameFactory BasicFrameFactory
        {
            get
            {
                if (_basicFrameFactory == null)
                {
                    _basicFrameFactory = new BasicFrameFactory();
                }

                return _basicFrameFactory;
            }
        }

        /// <summary>
        /// The first read fetches the UI culture of the main thread and caches it; the setter only
        /// replaces the cached value and does not change any thread's culture.
        /// </summary>
        public static CultureInfo CultureGUI
        {
            get
            {
                if (_culture == null)
                {
                    _culture = GetCultureInfoFromMainThread();
                }
                return _culture;
            }
            set
            {
                _culture = value;
            }
        }

        private static CultureInfo GetCultureInfoFromMainThread()
        {
            if (!TaskManagement.ApplicationMainThreadDispatcher.CheckAccess())
            {
                // From another thread, the same method is run on the main thread through the
                // dispatcher, where CheckAccess succeeds and the current thread culture is
                // returned.
                return TaskManagement.ApplicationMainThreadDispatcher.Invoke(new GetCultureInforFromMainThreadDelegate(GetCultureInfoFromMainThread)) as CultureInfo;
            }
            else
            {
                return TaskManagement.ThreadFactory.CurrentThread.CultureUI;
            }
        }

        /// <summary>
        /// Sets the UI culture of the main thread using the same dispatcher hand-off as the getter
        /// above.
        /// </summary>
        private static void SetCultureInfoMainThread(CultureInfo culture)
        {
            if (!TaskManagement.ApplicationMainThreadDispatcher.CheckAccess())
            {
                TaskManagement.ApplicationMainThreadDispatcher.Invoke(new SetCultureInfoMainThreadDelegate(SetCultureInfoMainThread), culture);
            }
            else
            {
                TaskManagement.ThreadFactory.CurrentThread.CultureUI = culture;
            }
        }

        public static CultureInfo CultureSerialization
        {
            get
            {
                if (_cultureSerialization == null)
                {
                    // Defaults to the invariant culture so serialized values do not depend on the
                    // user's locale unless a caller sets another one.
                    _cultureSerialization = CultureInfo.InvariantCulture;
                }
                return _cultureSerialization;
            }
            set
            {
                _cultureSerialization = value;
            }
        }

        /// <summary>
        /// Created by BasicFrameFactory.Create on first read, which wires a BlockExceptionHandler
        /// into it.
        /// </summary>
        public static IBasicFrame BasicFrameDefault
        {
            get
            {
                if (_basicFrameDefault == null)
                {
                    _basicFrameDefault = BasicFrameFactory.Create();
                }
                return _basicFrameDefault;
            }
            set
            {
                // Never replaces the default instance: it copies the notification manager and
                // exception handler of the given frame into the existing default, creating the
                // default first if needed. It then notifies frames that were linked to the default
                // via UpdateClass. A null value changes nothing, and passing the default itself
                // throws.
                Core.BasicFrameDefault.UpdateClass(value);
            }
        }

        /// <summary>
        /// These environment services have no defaults; reads return null until the application
        /// assigns them.
        /// </summary>
        public static IEnvironmentData Data
        {
            get; set;
        }

        public static IEnvironmentCompression Compression
        {
            get; set;
        }

        public static IEnvironmentCryptography Cryptography
        {
            get; set;
        }

        public static GARDETOR.Common.Core.IEnvironmentEnvironmentVariables EnvironmentVariables
        {
            get; set;
        }

        public static GARDETOR.Common.Core.IEnvironmentFileSystem FileSystem
        {
            get; set;
        }

        public static IEnvironmentInformation Information
        {
            get; set;
        }

        public static GARDETOR.Common.Core.Licensing.ILicenceServer LicenceServer
        {
            get; set;
        }

        public static IEnvironmentMedia Media
        {
            get; set;
        }

        public static IEnvironmentMemento Memento
        {
            get; set;
        }

        public static IEnvironmentPrint Print
        {
            get; set;
        }

        public static IEnvironmentRegistry Registry
        {
            get; set;
        }

        public static IEnvironmentSecurity Security
        {
            get; set;
        }

        public static IEnvironmentTaskManagement TaskManagement
        {
            get; set;
        }

        #endregion Properties
    }
}
