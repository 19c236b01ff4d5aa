/*
 * Creates path objects from strings. Every input is first trimmed of whitespace and surrounding
 * quotes, pieces are joined by PathCombine, and the result is wrapped in an UndefinedPath,
 * FilePath or DirectoryPath. Null input yields null rather than an exception, and the list methods
 * split a string on a separator and drop entries for which no path was created. Special
 * directories map to Environment.GetFolderPath results or to the temp directory from
 * FileSystemHelper. Three application directories are built from company and product names, cached
 * in fields and cleared whenever Global.Core.Reflection reports a new main assembly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using GARDETOR.Common.Core.FileSystem;

namespace GARDETOR.Common.Core.FileSystem
{
    /// <summary>
	/// Instanzenklasse zur Erzeugung von Haupt- und Subinstanzen.
	/// </summary>
    internal class PathFactory : IPathFactory
    {

        #region private variables
        /// <summary>
        /// Array of quotes to trim to paths.
        /// </summary>
        private char[] _quoteChars = new char[]{'"','\''};
        #endregion

        #region public methods

        /// <summary>
        /// Filled on the first read of InvalidPathStrings and then kept for the lifetime of this
        /// factory.
        /// </summary>
        private string[] _invalidPathStrings = null;

        /// <summary>
        /// Array of all strings that can not be a part of a path.
        /// </summary>
        public string[] InvalidPathStrings
        {
            get
            {
                if (_invalidPathStrings == null)
                {
                    // Holds one single-character string for each char returned by
                    // Path.GetInvalidPathChars, in the same order.
                    _invalidPathStrings = new string[Path.GetInvalidPathChars().Length];
                    for (int i = 0; i < _invalidPathStrings.Length; i++)
                    {
                        _invalidPathStrings[i] = Path.GetInvalidPathChars()[i].ToString();
                    }
                }
                // The cached array is returned directly, so a caller that writes into it changes
                // it for all later callers.
                return _invalidPathStrings;
            }
        }

        /// <summary>
        /// Instance of an empty file path.
        /// </summary>
        public IFilePath EmptyFilePath
        {
            // A new FilePath is built on every read, so two reads never return the same instance.
            get { return new FilePath(""); }
        }

        /// <summary>
        /// Instance of an empty directory path.
        /// </summary>
        public IDirectoryPath EmptyDirectoryPath
        {
            // Also a fresh instance on every read.
            get { return new DirectoryPath(""); }
        }

        /// <summary>
        /// Trims quotes and whitespaces from the start and end of the path.          
        /// </summary>
        /// <param name="path">Path to trim.</param>
        /// <returns>Trimmed path.</returns>
        private string TrimPath(string path)
        {
            // Null is passed through so each caller can turn it into its own null result.
            if (path == null)
            {
                return null;
            }
            // Trims whitespace, then every leading and trailing double quote or apostrophe, then
            // whitespace again; for example ' "C:\My Dir\a.txt" ' becomes C:\My Dir\a.txt. Quotes
            // inside the path stay untouched.
            return path.Trim().TrimStart(_quoteChars).TrimEnd(_quoteChars).Trim();
        }

        /// <summary>
        /// Creates a <see cref="IPath"/> instance representing an undefined type of path.
        /// </summary>
        /// <param name="path1">The path as string.</param>
        /// <param name="path2">The path to join to the first path.</param>
        /// <returns>The path represented by the <see cref="IPath"/> instance.</returns>
        public IPath CreatePath(string path1, string path2)
        {
            path1 = TrimPath(path1);
            path2 = TrimPath(path2);

            // Either side null, or both empty after trimming, gives null; one empty side is
            // allowed, and PathCombine then returns the other side alone.
            if ((path1 == null) || (path2 == null) || (path1 == "" && path2 == ""))
            {
                return null;
            }

            string combinedRawPath = PathCombine(path1, path2);
            // The combined string goes through the single-argument overload, so it is trimmed
            // again before it becomes an UndefinedPath.
            return CreatePath(combinedRawPath);
        }

        /// <summary>
        /// Creates a <see cref="IPath"/> instance representing an undefined type of path.
        /// </summary>
        /// <param name="path1">The path as string.</param>
        /// <param name="path2">The path to join to the first path.</param>
        /// <returns>The path represented by the <see cref="IPath"/> instance corresponding to the type of the parameter path1.</returns>
        public IPath CreatePath(IPath path1, string path2)
        {
            // path1 is not checked, so a null path1 throws when RawPathCorrected is read. The
            // result is always an UndefinedPath built from the combined string.
            path2 = TrimPath(path2);

            if (path2 == null)
            {
                return null;
            }

            // Joins with the corrected form of path1, not its raw form.
            string combinedRawPath = PathCombine(path1.RawPathCorrected, path2);
            return CreatePath(combinedRawPath);
        }

        /// <summary>
        /// Creates a <see cref="IPath"/> instance representing an undefined type of path.
        /// </summary>
        /// <param name="path1">The path as string.</param>
        /// <param name="path2">The path to put in front of the first path.</param>
        /// <returns>The path represented by the <see cref="IPath"/> instance corresponding to the type of the parameter path2.</returns>
        public IPath CreatePath(string path1, IPath path2)
        {
            // Mirror of the previous overload: path1 is trimmed and path2 supplies its
            // RawPathCorrected, so a null path2 throws below.
            path1 = TrimPath(path1);

            if (path1 == null)
            {
                return null;
            }

            string combinedRawPath = PathCombine(path1, path2.RawPathCorrected);
            return CreatePath(combinedRawPath);
        }

        /// <summary>
        /// Creates a <see cref="IPath"/> instance representing an undefined type of path.
        /// </summary>
        /// <param name="rawPath">The path as string.</param>
        /// <returns>The path represented by the <see cref="IPath"/> instance.</returns>
        public IPath CreatePath(string rawPath)
        {
            // Only null input yields null; a blank string still produces an UndefinedPath.
            string _rawPath = TrimPath(rawPath);

            if (_rawPath == null)
            {
                return null;
            }

            return new UndefinedPath(_rawPath);
        }

        /// <summary>
        /// Creates a <see cref="IPath"/> instance representing an undefined type of path.
        /// </summary>
        /// <param name="rawPath">The path as string and optional extracts parameters of this path.</param>
        /// <param name="parameterSeparator">Parameter separator</param>
        /// <returns>The path represented by the <see cref="IPath"/> instance.</returns>
        public IPath CreatePathWithParameters(string rawPath, string parameterSeparator)
        {
            // Same trimming as CreatePath; parameter extraction then works on the trimmed string.
            string _rawPath = TrimPath(rawPath);

            if (_rawPath == null)
            {
                return null;
            }

            // ExtractParameter takes a list, so the single separator is wrapped in one, and the
            // same list is stored in the new path.
            List<string> parameterSeparators = new List<string>();
            parameterSeparators.Add(parameterSeparator);

            Dictionary<string, List<string>> parametersDictionary = null;
            // correctedPath is the string APath.ExtractParameter returns, and parametersDictionary
            // is filled through the out argument; the new path keeps both along with the trimmed
            // raw string.
            string correctedPath = APath.ExtractParameter(_rawPath, parameterSeparators, out parametersDictionary);

            return new UndefinedPath(_rawPath, correctedPath, parameterSeparators, parametersDictionary); 
        }

        /// <summary>
        /// Converts the path or paths (seperated by path seperators, e.g. ";") that have been passed in via the path parameter
        /// to a list of path instances of the type <see cref="IFilePath"/>.
        /// </summary>
        /// <param name="rawPath">String representing the path or paths.</param>
        /// <returns>List of path instances of the type <see cref="IFilePath"/>.</returns>            
        public IList<IFilePath> CreateFilePathList(string rawPaths)
        {
            // Splits on the platform path separator from FileSystemHelper; on Windows
            // "C:\a.txt;D:\b.txt" gives two file paths.
            return CreateFilePathList(rawPaths, FileSystemHelper.PathSeparator);
        }

        /// <summary>
        /// Converts the path or paths that have been passed in via the path parameter with the seperated behaviour
        /// to a list of path instances of the type <see cref="IFilePath"/>.
        /// </summary>
        /// <param name="rawPath">String representing the path(s) that should be converted.</param>
        /// <param name="pathSeparator">String representing the delimiter how to split the rawPath into path instances.</param>
        /// <returns>List of path instances of the type <see cref="IFilePath"/>.</returns>            
        public IList<IFilePath> CreateFilePathList(string rawPaths, string pathSeparator)
        {
            string _rawPaths = TrimPath(rawPaths);

            // A null string, or one that is empty after trimming, gives an empty list instead of
            // null.
            if (String.IsNullOrEmpty(_rawPaths))
            {
                return new List<IFilePath>();
            }
            // Splitting is left to StringHelper.Split; each piece is trimmed again when
            // CreateFilePath handles it.
            return CreateFilePathList(StringHelper.Split(_rawPaths, pathSeparator, false));
        }

        /// <summary>
        /// Converts the path or paths that have been passed in via the path parameter 
        /// to a list of path instances of the type <see cref="IFilePath"/>.
        /// </summary>
        /// <param name="rawPath">Path string list that should be converted.</param>
        /// <returns>List of path instances of the type <see cref="IFilePath"/>.</returns>            
        public IList<IFilePath> CreateFilePathList(IEnumerable<string> rawPaths)
        {
            // A null sequence yields an empty list.
            if (rawPaths == null)
            {
                return new List<IFilePath>();
            }

            List<IFilePath> resultList = new List<IFilePath>();

            foreach (var rawPath in rawPaths)
            {
                IFilePath path = CreateFilePath(rawPath);
                // CreateFilePath returns null only for null input, so only null entries are
                // skipped; empty strings become empty file paths.
                if (path != null)
                {
                    resultList.Add(path);
                }
            }
            return resultList;
        }

        /// <summary>
        /// Converts the path or paths (seperated by path seperators, e.g. ";") that have been passed in via the path parameter
        /// to a list of path instances of the type <see cref="IDirectoryPath"/>.
        /// </summary>
        /// <param name="rawPath">String representing the path or paths.</param>
        /// <returns>List of path instances of the type <see cref="IDirectoryPath"/>.</returns>            
        public IList<IDirectoryPath> CreateDirectoryPathList(string rawPaths)
        {
            // Same as CreateFilePathList(string), but produces directory paths.
            return CreateDirectoryPathList(rawPaths, FileSystemHelper.PathSeparator);
        }

        /// <summary>
        /// Converts the path or paths that have been passed in via the path parameter with the seperated behaviour
        /// to a list of path instances of the type <see cref="IDirectoryPath"/>.
        /// </summary>
        /// <param name="rawPath">String representing the path(s) that should be converted.</param>
        /// <param name="pathSeparator">String representing the delimiter how to split the rawPath into path instances.</param>
        /// <returns>List of path instances of the type <see cref="IDirectoryPath"/>.</returns>            
        public IList<IDirectoryPath> CreateDirectoryPathList(string rawPaths, string pathSeparator)
        {
            // Null or blank input gives an empty list; otherwise the string is split on
            // pathSeparator.
            string _rawPaths = TrimPath(rawPaths);

            if (String.IsNullOrEmpty(_rawPaths))
            {
                return new List<IDirectoryPath>();
            }
            return CreateDirectoryPathList(StringHelper.Split(_rawPaths, pathSeparator, false));
        }

        /// <summary>
        /// Converts the path or paths that have been passed in via the path parameter 
        /// to a list of path instances of the type <see cref="IDirectoryPath"/>.
        /// </summary>
        /// <param name="rawPath">Path string list that should be converted.</param>
        /// <returns>List of path instances of the type <see cref="IDirectoryPath"/>.</returns>            
        public IList<IDirectoryPath> CreateDirectoryPathList(IEnumerable<string> rawPaths)
        {
            if (rawPaths == null)
            {
                return new List<IDirectoryPath>();
            }

            List<IDirectoryPath> resultList = new List<IDirectoryPath>();

            foreach (var rawPath in rawPaths)
            {
                IDirectoryPath path = CreateDirectoryPath(rawPath);
                // As with file lists, only null entries are dropped.
                if (path != null)
                {
                    resultList.Add(path);
                }
            }
            return resultList;
        }

        /// <summary>
        /// Creates a <see cref="IFilePath"/> instance representing an file path type of path.
        /// </summary>
        /// <param name="path1">The path as string.</param>
        /// <param name="path2">The path to join to the first path.</param>
        /// <returns>The file path represented by the <see cref="IFilePath"/> instance.</returns>
        public IFilePath CreateFilePath(string path1, string path2)
        {
            path1 = TrimPath(path1);
            path2 = TrimPath(path2);

            // A file path needs a non-empty second part, the file name; path1 may be empty, and
            // then path2 alone becomes the path.
            if ((path1 == null) || String.IsNullOrEmpty(path2))
            {
                return null;
            }

            string combinedPath = PathCombine(path1, path2);
            return CreateFilePath(combinedPath);
        }
        /// <summary>
        /// Creates a <see cref="IFilePath"/> instance representing an file path type of path.
        /// </summary>
        /// <param name="dirPath">The directory path.</param>
        /// <param name="filename">The filename to join to the directory path.</param>
        /// <returns>The file path represented by the <see cref="IFilePath"/> instance.</returns>
        public IFilePath CreateFilePath(IDirectoryPath dirPath, string filename)
        {
            filename = TrimPath(filename);

            if (String.IsNullOrEmpty(filename))
            {
                return null;
            }

            // Joins with dirPath.RawPath, the raw form, unlike the IPath overloads above, which
            // use RawPathCorrected; a null dirPath throws here.
            string combinedPath = PathCombine(dirPath.RawPath, filename);
            return CreateFilePath(combinedPath);
        }

        /// <summary>
        /// Creates a <see cref="IFilePath"/> instance representing a file path type of path.
        /// </summary>
        /// <param name="rawPath">The path as string.</param>
        /// <returns>The file path represented by the <see cref="IFilePath"/> instance.</returns>
        public IFilePath CreateFilePath(string rawPath)
        {
            string _rawPath = TrimPath(rawPath);

            if (_rawPath == null)
            {
                return null;
            }

            // Trimmed input becomes a FilePath; only null input returns null.
            return new FilePath(_rawPath);
        }

        /// <summary>
        /// Creates a <see cref="IFilePath"/> instance representing an file path type of path.
        /// </summary>
        /// <param name="rawPath">The path as string and optional extracts parameters of this path.</param>
        /// <param name="parameterSeparator">Parameter separator</param>
        /// <returns>The path represented by the <see cref="IFilePath"/> instance.</returns>
        public IFilePath CreateFilePathWithParameters(string rawPath, string parameterSeparator)
        {
            string _rawPath = TrimPath(rawPath);

            if (_rawPath == null)
            {
                return null;
            }

            // Same extraction as CreatePathWithParameters, but the result is a FilePath.
            List<string> parameterSeparators = new List<string>();
            parameterSeparators.Add(parameterSeparator);

            Dictionary<string, List<string>> parametersDictionary = null;
            string correctedPath = APath.ExtractParameter(_rawPath, parameterSeparators, out parametersDictionary);

            return new FilePath(_rawPath, correctedPath, parameterSeparators, parametersDictionary); 
        }

        /// <summary>
        /// Creates a <see cref="IDirectoryPath"/> instance representing a folder path.
        /// </summary>
        /// <param name="path1">The path as string.</param>
        /// <param name="path2">The path to join to the first path.</param>
        /// <returns>The folder path represented by the <see cref="IDirectoryPath"/> instance.</returns>
        public IDirectoryPath CreateDirectoryPath(string path1, string path2)
        {
            path1 = TrimPath(path1);
            path2 = TrimPath(path2);

            // Same rules as CreatePath(string, string): either side null, or both empty, gives
            // null.
            if ((path1 == null) || (path2 == null) || (path1 == "" && path2 == ""))
            {
                return null; 
            }

            string combinedPath = PathCombine(path1, path2);
            return CreateDirectoryPath(combinedPath);
        }

        /// <summary>
        /// Creates a <see cref="IDirectoryPath"/> instance representing a folder path.
        /// </summary>
        /// <param name="rawPath">The path as string.</param>
        /// <returns>The folder path represented by the <see cref="IDirectoryPath"/> instance.</returns>
        public IDirectoryPath CreateDirectoryPath(string rawPath)
        {
            string _rawPath = TrimPath(rawPath);

            if (_rawPath == null)
            {
                return null;
            }

            // No further validation happens here; any non-null trimmed string becomes a
            // DirectoryPath.
            return new DirectoryPath(_rawPath);
        }

        /// <summary>
        /// An empty side returns the other unchanged. Leading separators are stripped from path2
        /// because Path.Combine returns path2 alone when it is rooted: Path.Combine("C:\a", "\b")
        /// would give "\b", while after trimming the result is "C:\a\b". A drive-qualified path2
        /// such as "D:\b" is still rooted and replaces path1.
        /// </summary>
        private string PathCombine(string path1, string path2)
        {
            if (String.IsNullOrEmpty(path1))
            {
                return path2;
            }
            if (String.IsNullOrEmpty(path2))
            {
                return path1;
            }

            path2 = path2.TrimStart(FileSystemHelper.DirectorySeparatorChars);
            return Path.Combine(path1, path2);
        }
        #endregion

        #region private fields & methods

        /// <summary>
        /// Cached results for the three application special directories; null means not built yet,
        /// or cleared by Reflection_ApplicationMainAssemblyChanged.
        /// </summary>
        private IDirectoryPath _applicationCommonDocumentsAdminDirectoryPath;
        private IDirectoryPath _applicationCommonDocumentsUserDirectoryPath;
        private IDirectoryPath _applicationUserDocumentsDirectoryPath;

        /// <summary>
        /// Limits the event subscription to one per factory instance, even though three cases call
        /// the hook.
        /// </summary>
        private bool _hookedOnApplicationMainAssemblyChangedEvent = false;

        private void HookOnApplicationMainAssemblyChangedEvent()
        {
            if (_hookedOnApplicationMainAssemblyChangedEvent)
            {
                return;
            }

            _hookedOnApplicationMainAssemblyChangedEvent = true;
            // The flag is set before subscribing, so the three cached cases share a single
            // handler.
            Global.Core.Reflection.ApplicationMainAssemblyChanged += new OnApplicationMainAssemblyChanged(Reflection_ApplicationMainAssemblyChanged);
        }
        
        private void Reflection_ApplicationMainAssemblyChanged(IEnvironmentReflection sender, System.Reflection.Assembly newAssembly, System.Reflection.Assembly previousAssembly)
        {
            // Clearing the caches makes the next request rebuild the paths from the product
            // information current at that time.
            _applicationCommonDocumentsAdminDirectoryPath = null;
            _applicationCommonDocumentsUserDirectoryPath = null;
            _applicationUserDocumentsDirectoryPath = null;
        }
        #endregion

        public IDirectoryPath CreateDirectoryPath(SpecialDirectoryPath specialDirectoryPath)
        {
            // Only the three application directories are cached; every other case builds a new
            // path on each call.
            switch (specialDirectoryPath)
            {
                case SpecialDirectoryPath.ApplicationCommonDocumentsAdminDirectoryPath:
                    if (_applicationCommonDocumentsAdminDirectoryPath == null)
                    {
                        // Subscribes before building, so a later main-assembly change clears the
                        // value cached here.
                        HookOnApplicationMainAssemblyChangedEvent();

                        IDirectoryPath commonDocuments = CreateDirectoryPath(SpecialDirectoryPath.ApplicationCommonDocumentsDirectoryPath);

                        // Falls back to the personal documents folder when the common documents
                        // folder yields no path or an empty raw path.
                        if (commonDocuments == null || String.IsNullOrEmpty(commonDocuments.RawPath))
                        {
                            commonDocuments = CreateDirectoryPath(SpecialDirectoryPath.ApplicationPersonalDocumentsDirectoryPath); 
                        }

                        // Appends three levels below the base folder: the company name and the
                        // product name from Global.Core.Information.ProductInformation, then
                        // DataAdministrator.
                        _applicationCommonDocumentsAdminDirectoryPath = commonDocuments.AppendDirectoryPath(Global.Core.Information.ProductInformation.CompanyName).AppendDirectoryPath(Global.Core.Information.ProductInformation.Name).AppendDirectoryPath("DataAdministrator");
                    }
                    return _applicationCommonDocumentsAdminDirectoryPath;

                case SpecialDirectoryPath.ApplicationCommonDocumentsUserDirectoryPath:
                    if (_applicationCommonDocumentsUserDirectoryPath == null)
                    {
                        HookOnApplicationMainAssemblyChangedEvent();

                        IDirectoryPath commonDocuments = CreateDirectoryPath(SpecialDirectoryPath.ApplicationCommonDocumentsDirectoryPath);

                        if (commonDocuments == null || String.IsNullOrEmpty(commonDocuments.RawPath))
                        {
                            commonDocuments = CreateDirectoryPath(SpecialDirectoryPath.ApplicationPersonalDocumentsDirectoryPath);
                        }

                        // Same base and fallback as the admin path, but the last level is
                        // DataUser, so both share the company and product folders.
                        _applicationCommonDocumentsUserDirectoryPath = commonDocuments.AppendDirectoryPath(Global.Core.Information.ProductInformation.CompanyName).AppendDirectoryPath(Global.Core.Information.ProductInformation.Name).AppendDirectoryPath("DataUser");
                    }
                    return _applicationCommonDocumentsUserDirectoryPath;

                case SpecialDirectoryPath.ApplicationUserDocumentsDirectoryPath:
                    if (_applicationUserDocumentsDirectoryPath == null)
                    {
                        HookOnApplicationMainAssemblyChangedEvent();

                        IDirectoryPath _path = CreateDirectoryPath(SpecialDirectoryPath.ApplicationPersonalDocumentsDirectoryPath);

                        // Personal documents plus company and product name, with no Data level and
                        // no fallback.
                        _applicationUserDocumentsDirectoryPath = _path.AppendDirectoryPath(Global.Core.Information.ProductInformation.CompanyName).AppendDirectoryPath(Global.Core.Information.ProductInformation.Name);
                    }
                    return _applicationUserDocumentsDirectoryPath;

                case SpecialDirectoryPath.ApplicationCommonApplicationDataDirectoryPath:
                    return CreateDirectoryPath(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));

                case SpecialDirectoryPath.ApplicationCommonDocumentsDirectoryPath:
                    return CreateDirectoryPath(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments));

                case SpecialDirectoryPath.ApplicationTempDirectoryPath:
                    // FileSystemHelper.GetTempDirectory returns an empty string when unauthorized
                    // or on failure; CreateDirectoryPath still wraps that string in a
                    // DirectoryPath.
                    return CreateDirectoryPath(FileSystemHelper.GetTempDirectory());

                case SpecialDirectoryPath.ApplicationApplicationDataDirectoryPath:
                    return CreateDirectoryPath(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));

                case SpecialDirectoryPath.ApplicationDesktopDirectoryPath:
                    return CreateDirectoryPath(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));

                case SpecialDirectoryPath.ApplicationPersonalDocumentsDirectoryPath:
                    return CreateDirectoryPath(Environment.GetFolderPath(Environment.SpecialFolder.Personal));

                case SpecialDirectoryPath.UserLocalAppData:
                    return CreateDirectoryPath(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData));

                default:
                    // Any SpecialDirectoryPath value without a case here throws
                    // NotImplementedException.
                    throw new NotImplementedException();
            }
        }
    }
}
