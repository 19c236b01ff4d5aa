/*
 * Static reflection utilities: finding the outermost application assembly on the call stack,
 * collecting referenced and satellite assemblies recursively, and reading assembly attributes,
 * paths, versions and public key tokens as lowercase hex. Type initialization creates a
 * CurrentDomainEventClient, which hooks the AppDomain so each assembly load drops the
 * LoadedAssemblies snapshot and failed resolutions are retried against loaded assemblies, then
 * against .dll files found from the executing assembly's folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Core.Reflection
{
    internal static class ReflectionHelper
    {
        /// <summary>
        /// Kept only for its constructor's side effect of subscribing the AppDomain handlers; the
        /// field is not read again.
        /// </summary>
        private static CurrentDomainEventClient _currentDomainEventClient = new CurrentDomainEventClient();
        private static Cache<Type, TypeInfo> _typeInfoCache = new Cache<Type, TypeInfo>();

        internal static String solutionPublicKeyToken = "511edcfa1db0e4c8";
        /// <summary>
        /// Snapshot of the domain's assemblies; null means stale, and the AssemblyLoad handler
        /// resets it so the next LoadedAssemblies read refreshes it.
        /// </summary>
        internal static IEnumerable<Assembly> _loadedAssemblies = null;
        
        #region Properties
        public static IEnumerable<Assembly> LoadedAssemblies
        {
            get
            {
                if (_loadedAssemblies == null) { _loadedAssemblies = AppDomain.CurrentDomain.GetAssemblies(); } return _loadedAssemblies;
            }
        }
        #endregion

        #region GetEntryAssembly
        /// <summary>
        /// Walks frames from innermost to outermost and overwrites the result at each frame whose
        /// assembly name starts with neither mscorlib nor System, so the outermost one wins: for
        /// frames helper, library, App.Main it returns App's assembly. Null comes back when no
        /// frame qualifies or anything throws.
        /// </summary>
        public static System.Reflection.Assembly GetEntryAssembly()
        {
            System.Reflection.Assembly assembly = null;
            try
            {
                StackTrace st = new StackTrace();
                StackFrame[] sfs = st.GetFrames();
                Boolean print = false;
                foreach (StackFrame sf in sfs)
                {
                    Type t = sf.GetMethod().ReflectedType;
                    if (t != null)
                    {
                        System.Reflection.Assembly ass = t.Assembly;
                        if (ass != null)
                        {
                            if (print)
                            {
                                byte[] data = ass.GetName().GetPublicKeyToken();
                                String value = "";
                                foreach (byte i in data) { value += string.Format("{0:x2}", i); }
                                Global.Core.BasicFrameDefault.EH.DebugLogger.LogLine("Assembly " + ass.FullName + " mit AssemblyToken " + value);
                            }

                            String assName = ass.GetName().FullName;
                            // A plain prefix test, so an assembly such as System.Custom is skipped
                            // as well.
                            if ((!assName.StartsWith("mscorlib")) && (!assName.StartsWith("System")))
                            {
                                assembly = ass;
                            }
                        }
                    }
                }
                return assembly;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Same outermost-frame walk as GetEntryAssembly, but only assemblies passing IsAssemblyGI
        /// count, and solutionKeyOnly narrows that to solutionPublicKeyToken.
        /// </summary>
        public static System.Reflection.Assembly GetEntryAssemblyGI(Boolean solutionKeyOnly)
        {
            System.Reflection.Assembly assembly = null;
            try
            {
                StackTrace st = new StackTrace();
                StackFrame[] sfs = st.GetFrames();
                foreach (StackFrame sf in sfs)
                {
                    Type t = sf.GetMethod().ReflectedType;
                    if (t != null)
                    {
                        System.Reflection.Assembly ass = t.Assembly;
                        if ((ass != null) && (IsAssemblyGI(ass, solutionKeyOnly)))
                        {
                            assembly = ass;
                        }
                    }
                }
                return assembly;
            }
            catch
            {
                return null;
            }
        }
        #endregion

        #region GetMyAssemblyPath
        /// <summary>
        /// NoInlining keeps this method a real frame, so GetCallingAssembly names the assembly of
        /// the code calling it rather than that caller's caller after inlining.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static String GetMyAssemblyPath()
        {
            return GetAssemblyPath(Assembly.GetCallingAssembly());
        }
        #endregion

        #region GetReferencedAssemblies
        public static List<Assembly> GetReferencedAssemblies(Assembly assembly)
        {
            // An empty token disables the filter in the recursive overload, so every reference is
            // followed.
            return GetReferencedAssemblies(assembly, "");
        }

        public static List<Assembly> GetReferencedAssembliesGI(Assembly assembly)
        {
            // Two filtered walks, one for solutionPublicKeyToken and one for this library's own
            // token, appended without removing duplicates, so an assembly found by both appears
            // twice.
            List<Assembly> resultForSolutionKey = GetReferencedAssemblies(assembly, solutionPublicKeyToken);
            List<Assembly> resultForV2lKey = GetReferencedAssemblies(assembly, GetPublicKeyToken(Assembly.GetExecutingAssembly().GetName()));
            resultForSolutionKey.AddRange(resultForV2lKey);
            return resultForSolutionKey;
        }

        public static List<Assembly> GetReferencedAssemblies(Assembly assembly, String publicKeyToken)
        {
            List<Assembly> referencedAssemblies = new List<Assembly>();
            GetReferencedAssemblies(assembly, publicKeyToken, ref referencedAssemblies);
            return referencedAssemblies;
        }

        /// <summary>
        /// Depth-first walk: each match is loaded and added with its satellite assemblies, then its
        /// own references are visited. The Contains check stops cycles and skips assemblies already
        /// collected; satellites are added but not descended into. Load and file-system failures
        /// propagate to the caller.
        /// </summary>
        private static void GetReferencedAssemblies(Assembly assembly, String publicKeyToken, ref List<Assembly> referencedAssemblies)
        {
            AssemblyName[] assemblyNames = assembly.GetReferencedAssemblies();
            for (Int32 i = 0; i < assemblyNames.Length; i++)
            {
                // Compared case-insensitively, so a token given in upper-case hex still matches
                // GetPublicKeyToken's lowercase output.
                if ((publicKeyToken == "") || (GetPublicKeyToken(assemblyNames[i]).Equals(publicKeyToken, StringComparison.CurrentCultureIgnoreCase)))
                {
                    Assembly currentAssembly = Assembly.Load(assemblyNames[i]);
                    if (!referencedAssemblies.Contains(currentAssembly))
                    {
                        referencedAssemblies.Add(currentAssembly);
                        var sats = GetSatelliteAssemblies(currentAssembly);
                        if (sats != null)
                        {
                            for (Int32 j = 0; j < sats.Count; j++) { if (!referencedAssemblies.Contains(sats[j])) { referencedAssemblies.Add(sats[j]); } }
                        }
                        GetReferencedAssemblies(currentAssembly, publicKeyToken, ref referencedAssemblies);
                    }
                }
            }
        }
        #endregion

        #region GetAssemblyAttribute
        public static String GetAssemblyAttribute(Assembly assembly, AssemblyAttribute attribute)
        {
            switch (attribute)
            {
                case AssemblyAttribute.Version: return assembly.GetName().Version.ToString(4);
                case AssemblyAttribute.Company: return GetCustomAttribute<AssemblyCompanyAttribute>(assembly).Company;
                case AssemblyAttribute.Copyright: return GetCustomAttribute<AssemblyCopyrightAttribute>(assembly).Copyright;
                case AssemblyAttribute.Description: return GetCustomAttribute<AssemblyDescriptionAttribute>(assembly).Description;
                case AssemblyAttribute.FileVersion: return GetCustomAttribute<AssemblyFileVersionAttribute>(assembly).Version;
                case AssemblyAttribute.Guid: return GetCustomAttribute<GuidAttribute>(assembly).Value;
                case AssemblyAttribute.Product: return GetCustomAttribute<AssemblyProductAttribute>(assembly).Product;
                case AssemblyAttribute.Title: return GetCustomAttribute<AssemblyTitleAttribute>(assembly).Title;
                case AssemblyAttribute.Trademark: return GetCustomAttribute<AssemblyTrademarkAttribute>(assembly).Trademark;
                default: throw new Exception("Unknown AssemblyAttribute.");
            }
        }

        private static T GetCustomAttribute<T>(Assembly assembly) where T : Attribute
        {
            Object[] objs = assembly.GetCustomAttributes(typeof(T), false);
            if ((objs == null) || (objs.Length == 0) || (objs[0] == null)) { throw new Exception("AssemblyAttribute not found."); }
            return (T)objs[0];
        }
        #endregion

        #region GetAssemblyPath
        public static String GetAssemblyPath(Assembly assembly)
        {
            String path = assembly.GetName().CodeBase;
            if (path.StartsWith("file:///")) { path = path.Substring(Path.DirectorySeparatorChar == '/' ? 7 : 8); } if (path.StartsWith("file:")) { path = path.Substring(5); }
            return path.Replace('/', Path.DirectorySeparatorChar);
        }
        #endregion

        #region GetAssemblyVersion
        public static String GetAssemblyVersion(Assembly assembly)
        {
            String versionString = "";
            var assemblyName = assembly.GetName();
            versionString = versionString + assemblyName.Version.Major + ".";
            versionString = versionString + assemblyName.Version.Minor + ".";
            versionString = versionString + assemblyName.Version.Build + ".";
            versionString = versionString + assemblyName.Version.Revision;

            return versionString;
        }
        #endregion

        #region GetExecutingAssemblyPath
        /// <summary>
        /// Gets the path of the calling assembly. (Example: "C:\Windows\system32\user32.dll")
        /// </summary>
        public static String GetExecutingAssemblyPath()
        {
            return GetAssemblyPath(Assembly.GetCallingAssembly());
        }

        /// <summary>
        /// Gets the path of the folder of the calling assembly. (Example: "C:\Windows\system32\")
        /// </summary>
        public static String GetExecutingAssemblyFolder()
        {
            // Path.GetDirectoryName drops the file name and returns no trailing separator, so
            // C:\app\a.dll gives C:\app.
            return Path.GetDirectoryName(GetAssemblyPath(Assembly.GetCallingAssembly()));
        }
        #endregion

        #region GetPublicKeyToken
        public static String GetPublicKeyToken(Assembly assembly)
        {
            return GetPublicKeyToken(assembly.GetName());
        }

        /// <summary>
        /// Each byte becomes two lowercase hex digits, so bytes 0x0a and 0xff give 0aff; a null
        /// token gives an empty string.
        /// </summary>
        public static String GetPublicKeyToken(AssemblyName assemblyName)
        {
            byte[] data = assemblyName.GetPublicKeyToken();
            if (data == null) { return ""; }
            String value = "";
            foreach (byte i in data) { value += string.Format("{0:x2}", i); }
            return value;
        }
        #endregion

        #region GetSatelliteAssemblies
        /// <summary>
        /// Looks one level below the assembly's folder, where culture folders such as de hold
        /// Name.resources.dll, and loads each match with LoadFrom. Returns null instead of an empty
        /// list when nothing is found, so callers must test for null; a missing folder or failed
        /// load throws.
        /// </summary>
        public static List<Assembly> GetSatelliteAssemblies(Assembly assembly)
        {
            String path = GetAssemblyPath(assembly);
            String dir = Path.GetDirectoryName(path);
            String assemblyName = Path.GetFileNameWithoutExtension(path);
            String[] subDirs = Directory.GetDirectories(dir, "*", SearchOption.TopDirectoryOnly);
            List<String> satelliteAssemblyPaths = new List<String>();
            for (Int32 i = 0; i < subDirs.Length; i++) 
            { 
                String[] files = Directory.GetFiles(subDirs[i], assemblyName + ".resources.dll", SearchOption.TopDirectoryOnly);
                if ((files != null) && (files.Length > 0)) { satelliteAssemblyPaths.AddRange(files); }
            }
            List<Assembly> result = new List<Assembly>();
            for (Int32 i = 0; i < satelliteAssemblyPaths.Count; i++)
            {
                // Assembly.LoadFrom ist notwendig, weil Assembly.Load den zweiten Parameter, also die AssemblyName nicht unterstützt.                        
                Assembly ass = Assembly.LoadFrom(satelliteAssemblyPaths[i]);
                result.Add(ass);
            }
            if (result.Count == 0) { return null; }
            return result;
        }
        #endregion

        #region GetShortAssemblyVersion
        /// <summary>
        /// Major plus minor padded to two digits: 3.7 gives 3.07 and 3.12 gives 3.12; build and
        /// revision are dropped.
        /// </summary>
        public static String GetShortAssemblyVersion(Assembly assembly)
        {
            String versionString = "";
            var assemblyName = assembly.GetName();
            versionString = versionString + assemblyName.Version.Major + ".";
            if (assemblyName.Version.Minor < 10) { versionString = versionString + "0" + assemblyName.Version.Minor; }
            else { versionString = versionString + assemblyName.Version.Minor; }
            return versionString;
        }
        #endregion

        /// <summary>
        /// Accepts an assembly whose token equals solutionPublicKeyToken; with solutionKeyOnly
        /// false it also accepts one matching the token of the executing assembly reported by the
        /// global reflection manager. Unlike the filter in GetReferencedAssemblies, this comparison
        /// is case-sensitive.
        /// </summary>
        public static Boolean IsAssemblyGI(Assembly assembly, Boolean solutionKeyOnly)
        {
            String ass = GetPublicKeyToken(assembly);
            if (ass.Equals(solutionPublicKeyToken)) { return true; }
            if (solutionKeyOnly) { return false; }
            String ex = GetPublicKeyToken(Global.Core.Reflection.ReflectionManager.GetExecutingAssembly());
            if (ass.Equals(ex)) { return true; }
            return false;
        }


        /// <summary>
        /// A cache miss computes the TypeInfo and stores it, so later calls for the same type skip
        /// the lookup.
        /// </summary>
        public static System.Reflection.TypeInfo GetTypeInfo(Type type)
        {
            if (!_typeInfoCache.GetItem(type, out TypeInfo typeInfo))
            {
                typeInfo = type.GetTypeInfo();
                _typeInfoCache.SetItem(type, typeInfo);
            }
            return typeInfo;
        }

        #region CurrentDomainEventClient

        /// <summary>
        /// Attaches the two AppDomain handlers in its constructor; nothing here detaches them.
        /// </summary>
        private class CurrentDomainEventClient
        {
            public CurrentDomainEventClient()
            {
                AppDomain.CurrentDomain.AssemblyLoad += new AssemblyLoadEventHandler(CurrentDomain_AssemblyLoad);
                AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
            }

            private void CurrentDomain_AssemblyLoad(object sender, AssemblyLoadEventArgs args)
            {
                // Any newly loaded assembly makes the snapshot stale, so it is cleared and rebuilt
                // on the next LoadedAssemblies read.
                _loadedAssemblies = null;
            }
            /// <summary>
            /// Tries an exact full-name match among loaded assemblies, then a match on name,
            /// version and token parts, then loading a Name.dll file. Null tells the runtime the
            /// name stayed unresolved; any exception is written to the console, passed to the
            /// global handler and turned into null.
            /// </summary>
            private Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
            {
                try
                {
                    foreach (var assembly in LoadedAssemblies)
                    {
                        if (assembly.FullName.Equals(args.Name)) { return assembly; }
                    }

                    String assemblyNamepart;

                    if (args.Name.Contains(","))
                    {
                        String[] arr = args.Name.Split(',');
                        assemblyNamepart = arr[0].Trim();
                        String version = arr[1].Trim();
                        String publicKeyToken = arr[3].Trim();

                        foreach (var assembly in LoadedAssemblies)
                        {
                            String[] arr2 = assembly.FullName.Split(',');
                            String assemblyNamepart2 = arr2[0].Trim();
                            String version2 = arr2[1].Trim();
                            String publicKeyToken2 = arr2[3].Trim();
                            if (assemblyNamepart2.Equals(assemblyNamepart) && version2.Equals(version) && publicKeyToken2.Equals(publicKeyToken)) { return assembly; }
                        }
                    }
                    else
                    {
                        // A bare name like Foo skips the part match and goes straight to the file
                        // search.
                        assemblyNamepart = args.Name;
                    }

                    String dllFileName = String.Format("{0}.dll", assemblyNamepart);

                    Assembly rapplicationMainAssembly = Global.Core.Reflection.ReflectionManager.GetExecutingAssembly();
                    // The file search starts at the directory holding the executing assembly's
                    // file.
                    var ParentDirectoryPath = Global.Core.Reflection.ReflectionManager.GetAssemblyFilePath(rapplicationMainAssembly).ParentDirectoryPath;
                    var filePaths = Global.Core.FileSystem.FileSystemManager.GetFiles(ParentDirectoryPath, dllFileName, true);
                    // Candidates are tried in turn and a load that throws is skipped, so the first
                    // loadable file wins; its load also fires the AssemblyLoad handler, clearing
                    // the snapshot.
                    foreach ( var filePath in filePaths) { try { return Global.Core.Reflection.ReflectionManager.LoadAssembly(filePath); } catch { } }
                    return null;
                }
                catch (Exception ex) { Console.Write(GARDETOR.Global.Core.BasicFrameDefault.EH.GetExceptionMessage(ex)); GARDETOR.Global.Core.BasicFrameDefault.EH.HandleException(ex); return null; }
            }
        }

        #endregion
    }
}
