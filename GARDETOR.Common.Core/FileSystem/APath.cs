using System;
using System.Runtime.Serialization;
using System.IO;
using System.Collections.Generic;

using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Core.FileSystem
{
	/// <summary>
	/// Base for file and directory paths. Only the raw string is serialized; every derived value is
	/// computed lazily from RawPathCorrected and cached behind its own initialized flag.
	/// </summary>
	[DataContract]
	internal abstract class APath : IPath
	{
		#region P R I V A T E   V A R I A B L E S

		[DataMember]
		private string _rawPath = "";

		/// <summary>
		/// False means RawPathCorrected must be rebuilt from the raw path and the current
		/// separators before use.
		/// </summary>
		private bool _pathIsProcessed;
		private string _rawPathCorrected = "";

		private bool _rawPathIsUncInitialized;
		private bool _rawPathIsUnc;

		private bool _uncInitialized;
		private string _uncPath = "";
		private string _uncPathServerName = "";
		private string _uncPathShareName = "";
		private string _uncPathRemaining = "";

		private bool _localInitialized;
		private string _localPath = "";
		private string _localPathVolumeLetter = "";
		private string _localPathRemaining = "";

		/// <summary>
		/// Each separator is a key of _parametersDictionary once the path has been processed;
		/// ExtractParameter supports only one.
		/// </summary>
		private List<string> _parameterSeparators = new List<string>();
		protected Dictionary<string, List<string>> _parametersDictionary = new Dictionary<string, List<string>>();

		private bool _isValidInitialized = false;
		private bool _isValid = false;

		private bool _isValidAsciiPathInitialized = false;
		private bool _isValidAsciiPath = false;

		private bool _isValidShortFilenamePathInitialized = false;
		private bool _isValidShortFilenamePath = false;

		private bool _uriTriedToBuild = false;
		private Uri _uri = null;

		protected bool _isExisting;
		protected bool _isVolumeExisting;

		private bool _isRelativePathInitialized = false;
		private bool _isRelativePath = false;

		private bool _isRootPathInitialized = false;
		private bool _isRootPath = false;

		private IDirectoryPath _parentDirectoryPath = null;
		private bool _parentDirectoryPathInitialized = false;

		#endregion

		protected abstract IPath CreateNewPath(string path, string pathCorrected, List<string> parameterSeparators, Dictionary<string, List<string>> parametersDictionary);
		public abstract string Name { get; }
		public abstract string NameExtension { get; }
		public abstract string NameWithoutExtension { get; }

		public APath(string rawPath)
		{
			this._rawPath = rawPath;
		}
		/// <summary>
		/// Used for derived paths: the corrected path is taken as given apart from environment
		/// expansion and ending correction, so ProcessPath never runs and no parameters are
		/// extracted again.
		/// </summary>
		public APath(string rawPath, string correctedPath, List<string> parameterSeparators, Dictionary<string, List<string>> parametersDictionary)
		{
			this._rawPath = rawPath;
			this._rawPathCorrected = CorrectPath(correctedPath);
			// The lists are shared by reference with the caller, so adding a separator or
			// parameter on one path shows on the other.
			_parameterSeparators = parameterSeparators;
			_parametersDictionary = parametersDictionary;
			_pathIsProcessed = true;
		}

		#region P R I V A T E   M E T H O D S

		/// <summary>
		/// Replaces environment variables in the path.
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		private static string ReplaceEnvironmentVariables(string path)
		{
			return Environment.ExpandEnvironmentVariables(path);
		}
		/// <summary>
		/// Corrects path.
		/// Replaces environment variables, trims the path and corrects the path ending.
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		private static string CorrectPath(string path)
		{
			// Expansion runs first so that a variable that ends in a separator is trimmed as well.
			return CorrectPathEnding(ReplaceEnvironmentVariables(path));
		}
		/// <summary>
		/// Corrects the path ending.
		/// Trims the path and removes trailing directory separators.
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		private static string CorrectPathEnding(string path)
		{
			if (path == null)
				path = "";

			// Trim path
			path = path.Trim();
			if (path == "")
			{
				return "";
			}

			// A bare drive such as "C:" gets a separator ("C:\") so it means the drive root, not
			// the drive's current directory.
			if (path.EndsWith(":"))
			{
				path += FileSystemHelper.DirectorySeparatorDefault;
				return path;
			}

			// Strips trailing separators but stops at a drive root: "C:\\" becomes "C:\" and
			// "dir\\" becomes "dir". A path made only of separators becomes "".
			while ((path.Length > 0) && (FileSystemHelper.DirectorySeparatorsList.Contains(path[path.Length - 1].ToString())) && ((path.Length <= 1) || (path[path.Length - 2] != ':')))
			{
				path = path.Remove(path.Length - 1, 1);
			}

			return path;
		}
		/// <summary>
		/// Extracts a parameter out of the path String. The extracted parameter will be removed from the path String. 
		/// </summary>
		/// <param name="path">path with the parameters</param>
		/// <param name="separatorStrings">contains the separator for the parameter. Only separatorStrings[0] will be considered at the moment</param>
		/// <param name="parametersDictionary"></param>
		/// <returns>the new path, that doesn't contain the parameter from the path</returns>
		public static string ExtractParameter(string path, List<string> separatorStrings, out Dictionary<string, List<string>> parametersDictionary)
		{
			parametersDictionary = new Dictionary<string, List<string>>();

			// With no separators the dictionary stays empty and the path comes back unchanged.
			if (separatorStrings.Count == 0)
				return path;
			if (separatorStrings.Count > 1)
				throw new NotSupportedException("Currently only one separator string is allowed.");

			// The key is added before the split, so a path without parameters still yields an
			// empty list for the separator.
			parametersDictionary.Add(separatorStrings[0], new List<string>());

			string[] splitted = StringHelper.Split(path, separatorStrings[0], true);
			if (splitted.Length == 1)
			{	// no parameter separator found in path
				return path;
			}

			// Everything from the first separator on is cut off; for "a.txt|x|y" with "|" the path
			// becomes "a.txt" and the parameters are "x" and "y".
			path = path.Remove(splitted[0].Length, path.Length - splitted[0].Length);

			List<string> parameterList = new List<string>();		// Parameterteil des Pfades
			for (int i = 1; i < splitted.Length; i++)
			{
				parameterList.Add(splitted[i].Trim());
			}
			parametersDictionary[separatorStrings[0]] = parameterList;

			return path;
		}
		
		/// <summary>
		/// Order matters: parameters are removed first so their text is not treated as path, then
		/// separators are unified, the drive separator is inserted, and the ending is corrected
		/// last.
		/// </summary>
		private void ProcessPath()
		{
			// Set before the work because the steps below read RawPath and ParameterSeparators,
			// not RawPathCorrected, and the flag must stay set even if a step throws.
			this._pathIsProcessed = true;
			this._rawPathCorrected = ExtractParameter(this.RawPath, this.ParameterSeparators, out this._parametersDictionary);

			foreach (char c in FileSystemHelper.DirectorySeparatorsCharList)
			{
				if (!c.Equals(FileSystemHelper.DirectorySeparatorDefaultChar))
					this._rawPathCorrected = this._rawPathCorrected.Replace(c, FileSystemHelper.DirectorySeparatorDefaultChar);
			}

			// "C:dir" becomes "C:\dir" and "C:" becomes "C:\"; a drive-relative path is therefore
			// read as rooted.
			if ((this._rawPathCorrected.Length > 1) && (this._rawPathCorrected[1] == ':'))
			{
				if ((this._rawPathCorrected.Length == 2) || (this._rawPathCorrected[2] != FileSystemHelper.DirectorySeparatorDefaultChar))
					this._rawPathCorrected = this._rawPathCorrected.Insert(2, FileSystemHelper.DirectorySeparatorDefault);
			}

			this._rawPathCorrected = CorrectPathEnding(this._rawPathCorrected);

			// Repeats the drive-root rule in case CorrectPathEnding trimmed the path down to "X:".
			if (this._rawPathCorrected.EndsWith(":"))
				this._rawPathCorrected = this._rawPathCorrected + FileSystemHelper.DirectorySeparatorDefault;
		}

		/// <summary>
		/// Retrieves whether or not rawPath is Unc path.
		/// </summary>
		private bool RawPathIsUnc
		{
			get
			{
				if (!this._rawPathIsUncInitialized)
				{
					this._rawPathIsUnc = FileSystemHelper.IsStringUncPath(RawPathCorrected, out this._uri);
					this._rawPathIsUncInitialized = true;
				}
				return _rawPathIsUnc;
			}
			// Several initializers set this as a side effect, so the first of them to run decides
			// the cached value.
			set
			{
				this._rawPathIsUnc = value;
				this._rawPathIsUncInitialized = true;
			}
		}
    /// <summary>
    /// Initializes the unc representation (server, share and remaining path) of the path.
    /// </summary>
    private void UncInitialize()
    {
      // The early returns below also set the flag, so a relative path or an invalid UncGI result
      // leaves all parts "" for good.
      if (this._uncInitialized)
        return;

      // The RawPath could be a real unc path.
      if (FileSystemHelper.IsStringUncPath(this.RawPathCorrected, out this._uri))
      {
        this.RawPathIsUnc = true;
        this._uncPath = this.RawPathCorrected;
        // GetPathRoot returns server and share, e.g. "\\server\share"; its last segment is the
        // share, the part before it the server, and the rest of the path follows the root.
        string uncRoot = System.IO.Path.GetPathRoot(this._uncPath);
        string[] sharePathParts = StringHelper.Split(FileSystemHelper.ReplaceDirectorySeparatorsToDefaultSeparator(uncRoot), FileSystemHelper.DirectorySeparatorDefault, false);

        this._uncPathShareName = sharePathParts[sharePathParts.Length - 1];
        this._uncPathServerName = uncRoot.Remove(uncRoot.Length - this._uncPathShareName.Length);
        this._uncPathRemaining = this._uncPath.Remove(0, uncRoot.Length);
      }
      // Every other string could be a local path which can be referenced as an unc path.
      else
      {
        this.RawPathIsUnc = false;
        if (this.IsRelative)
        {
          this._uncInitialized = true;
          return;
        }

        UncGI unc = new UncGI(this.RawPathCorrected);
        if (!unc.IsValid)
        {
          this._uncInitialized = true;
          return;
        }

        this._uncPath = APath.CorrectPath(unc.UniversalPath);

        string[] splittedConnectionName = StringHelper.Split(FileSystemHelper.ReplaceDirectorySeparatorsToDefaultSeparator(unc.ConnectionName), FileSystemHelper.DirectorySeparatorDefault, false);
        this._uncPathShareName = splittedConnectionName[splittedConnectionName.Length - 1];
        // ConnectionName minus its last segment gives the server part, which may still end in a
        // separator removed below.
        this._uncPathServerName = unc.ConnectionName.Remove(unc.ConnectionName.Length - this._uncPathShareName.Length, this._uncPathShareName.Length);

        this._uncPathRemaining = APath.CorrectPath(unc.RemainingPath);
      }

      // The server name is never empty here; the remaining path is empty for a share or drive root.
      if (FileSystemHelper.DirectorySeparatorsList.Contains(this._uncPathServerName[this._uncPathServerName.Length - 1].ToString()))
      {
        this._uncPathServerName = this._uncPathServerName.Remove(this._uncPathServerName.Length - 1, 1);
      }
      if (this._uncPathRemaining.Length > 0 && FileSystemHelper.DirectorySeparatorsList.Contains(this._uncPathRemaining[0].ToString()))
      {
        this._uncPathRemaining = this._uncPathRemaining.Remove(0, 1);
      }

      this._uncInitialized = true;
      return;
    }
		private void LocalInitialize()
		{
			if (this._localInitialized)
				return;
			// Set first, so a UNC or invalid path caches empty local parts and is not checked
			// again.
			this._localInitialized = true;

			if (FileSystemHelper.IsStringUncPath(this.RawPathCorrected, out this._uri))
			{
				this.RawPathIsUnc = true;
				return;
			}
			this.RawPathIsUnc = false;

			if (!FileSystemHelper.IsStringValidPath(this.RawPathCorrected))
				return;

			// The RawPath could be a real local path.
			this._localPath = this.RawPathCorrected;
			this._localPathVolumeLetter = "";
			if (this._localPath != "")
				this._localPathVolumeLetter = System.IO.Path.GetPathRoot(this._localPath);

			if (this._localPathVolumeLetter.Length == 0)
			{
				this._localPathRemaining = this._localPath;
				return;
			}
			// A root that is only a separator, as in "\dir", has no drive letter; the whole path
			// counts as the remaining part.
			if (FileSystemHelper.DirectorySeparatorsList.Contains(this._localPathVolumeLetter))
			{
				this._localPathVolumeLetter = "";
				this._localPathRemaining = this._localPath;
				return;
			}

			this._localPathVolumeLetter = this._localPathVolumeLetter.Substring(0, 1);
			// The +2 skips the letter and its colon, so "d:\ordner" leaves "\ordner", with the
			// leading separator kept.
			this._localPathRemaining = this._localPath.Remove(0, this._localPathVolumeLetter.Length + 2);

			return;
		}

		#endregion

		/// <summary>   
		/// RawPath is the path need not to be the unc or local path. You pass the already validated Path as RawPath.
		/// </summary>
		[IncludeInMemento]
		public string RawPath
		{
			get
			{
				return _rawPath;
			}
		}
		/// <summary>
		/// RawPathCorrected is the corrected path, e.g. without parameters and with default directory separators.
		/// </summary>
		[IncludeInMemento]
		public string RawPathCorrected
		{
			get
			{
				if (!this._pathIsProcessed)
				{
					ProcessPath();
				}
				return _rawPathCorrected;
			}
		}
		
		/// <summary>
		/// Retrieves whether or not rawPath is valid.
		/// Path must be syntactical valid. It will not checked if the file or directory really exists on the file system!
		/// </summary>
		[IncludeInMemento]
		public bool IsValid
		{
			get
			{
				if (!this._isValidInitialized)
				{
					// Set before the checks so a later call returns the cached result even if a
					// helper throws.
					this._isValidInitialized = true;

					if (this.IsDirectory)
						this._isValid = FileSystemHelper.IsStringValidDirectoryPath(this.RawPathCorrected);
					else if (this.IsFile)
						this._isValid = FileSystemHelper.IsStringValidFilePath(this.RawPathCorrected);
					else
						this._isValid = FileSystemHelper.IsStringValidPath(this.RawPathCorrected);
				}
				return this._isValid;
			}
		}
		/// <summary>
		/// Retrieves whether or not rawPath is valid using only the ascii table.
		/// Path must be valid, use <see cref="APath.IsValid"></see> first.
		/// Use this method if you want to be sure not to use characters that don't belong to the ascii table.
		/// Characters with code > 127 which are valid under windows aren't supported under other systems.
		/// </summary>
		public bool IsValidAsciiPath
		{
			get
			{
				if (!this._isValidAsciiPathInitialized)
				{
					this._isValidAsciiPath = FileSystemHelper.IsStringValidAsciiPath(this.RawPathCorrected);
					this._isValidAsciiPathInitialized = true;
				}
				return this._isValidAsciiPath;
			}
		}
		/// <summary>
		/// Retrieves whether or not rawPath is valid for short filenames (8.3-conform).
		/// Path must be valid, use <see cref="APath.IsValid"></see> first.
		/// </summary>
		public bool IsValidShortFilenamePath
		{
			get
			{
				if (!this._isValidShortFilenamePathInitialized)
				{
					this._isValidShortFilenamePath = FileSystemHelper.IsStringValidShortFilenamePath(this.RawPathCorrected);
					this._isValidShortFilenamePathInitialized = true;
				}
				return this._isValidShortFilenamePath;
			}
		}

    /// <summary>
    /// Prepends a directory path to the current file or directory path and 
    /// returns a newly created file or directory path of the same type 
    /// as the current path.
    /// </summary>
    /// <param name="toPrepend">path to prepend</param>
    /// <returns>file or directory path</returns>
		public IPath Prepend(IDirectoryPath toPrepend)
		{
			// The raw path keeps any parameter text; the corrected path is built from the corrected
			// one, as the new path is taken as already corrected.
			string newPath = Path.Combine(toPrepend.RawPathCorrected, this.RawPath);
			return this.CreateNewPath(newPath, Path.Combine(toPrepend.RawPathCorrected, this.RawPathCorrected), this.ParameterSeparators, _parametersDictionary);
		}
    /// <summary>
    /// Prepends a String to the current file or directory path and 
    /// returns a newly created file or directory path of the same type 
    /// as the current path.
    /// </summary>
    /// <param name="toPrepend">string to prepend</param>
    /// <returns>file or directory path</returns>
		public IPath Prepend(string toPrepend)
		{
			string newPath = Path.Combine(toPrepend, this.RawPath);
			return this.CreateNewPath(newPath, Path.Combine(toPrepend, this.RawPathCorrected), this.ParameterSeparators, _parametersDictionary);
		}

		#region U R I - V E R W A L T U N G

		/// <summary>
		/// Returns the Uri object.
		/// Returns null if no Uri can be built from rawPathCorrected.
		/// </summary>
		public Uri Uri
		{
			get
			{
				// A null from a helper is not cached here; only a failed constructor sets
				// _uriTriedToBuild.
				if (this._uri == null)
				{
					if (this._uriTriedToBuild)
						return null;
          
					try
					{
						// UNC, local and relative checks may already have filled _uri through
						// their out parameters.
						this._uri = new Uri(this.RawPathCorrected);
					}
					catch
					{
						this._uri = null;
						this._uriTriedToBuild = true;
					}
				}
				return this._uri;
			}
		}

		#endregion

		#region U N C - V E R W A L T U N G

		/// <summary>
		/// Retrieves whether or not rawPath has a unc representation.
		/// </summary>
		[IncludeInMemento]
		public bool HasUncRepresentation
		{
			get
			{
				this.UncInitialize();
				if (this._uncPath != "")
					return true;
				else
					return false;
			}
		}
		/// <summary>
		/// Returns e.g. "\\server\share\ordner"; Returns "" if not UNC - Otherwise: Never returns null!
		/// </summary>
		public string UncPath
		{
			get
			{
				this.UncInitialize();
				return this._uncPath;
			}
		}
		/// <summary>
		/// Returns e.g. "server"
		/// </summary>
		public string UncPathServerName
		{
			get
			{
				this.UncInitialize();
				return this._uncPathServerName;
			}
		}
		/// <summary>
		/// Returns e.g. "share"
		/// </summary>
		public string UncPathShareName
		{
			get
			{
				this.UncInitialize();
				return this._uncPathShareName;
			}
		}
		/// <summary>
		/// Returns the remaining path behind the share, e.g. ordner
		/// </summary>
		public string UncPathRemaining
		{
			get
			{
				this.UncInitialize();
				return this._uncPathRemaining;
			}
		}

		#endregion

		#region L O K A L E   P F A D E - V E R W A L T U N G

		/// <summary>
		/// Retrieves whether or not rawPath has a local representation.
		/// </summary>
		[IncludeInMemento]
		public bool HasLocalRepresentation
		{
			get
			{
				this.LocalInitialize();
				if (this._localPath != "")
					return true;
				else
					return false;
			}
		}
		/// <summary>
		/// Returns e.g. "d:\ordner". Returns "" if path has no local representation.
		/// </summary>
		public string LocalPath
		{
			get
			{
				this.LocalInitialize();
				return this._localPath;
			}
		}
		/// <summary>
		/// Returns e.g. "d". Returns "" if local path has no volume.
		/// </summary>
		public string LocalPathVolumeLetter
		{
			get
			{
				this.LocalInitialize();
				return this._localPathVolumeLetter;
			}
		}
		/// <summary>
		/// Returns e.g. "ordner". Returns "" if path has no local representation.
		/// </summary>
		public string LocalPathRemaining
		{
			get
			{
				this.LocalInitialize();
				return this._localPathRemaining;
			}
		}

		#endregion

		#region V A L I D A T I O N

		/// <summary>
		/// Retrieves whether or not rawPath is empty.
		/// </summary>
		public bool IsEmpty
		{
			get
			{
				return String.IsNullOrEmpty(this.RawPathCorrected);
			}
		}
		/// <summary>
		/// Retrieves whether or not rawPath exists.
		/// </summary>
		[IncludeInMemento]
		public virtual bool IsExisting
		{
			// Not cached: each call asks the file system again.
			get
			{
				if (this.IsDirectory)
					this._isExisting = System.IO.Directory.Exists(this.RawPathCorrected);
				if (this.IsFile)
					this._isExisting = System.IO.File.Exists(this.RawPathCorrected);
				if (this.IsUndefined)
				{
					this._isExisting = System.IO.Directory.Exists(this.RawPathCorrected);
					if (!this._isExisting)
						this._isExisting = System.IO.File.Exists(this.RawPathCorrected);
				}
				return this._isExisting;
			}
		}
		/// <summary>
		/// Retrieves whether or not the volume of the rawPath exists.
		/// </summary>
		[IncludeInMemento]
		public virtual bool IsVolumeExisting
		{
			get
			{
				// IsRoot is read only because it fills _isVolumeExisting as a side effect, and
				// only on its first call.
				bool b_dummy = this.IsRoot;
				return this._isVolumeExisting;
			}
		}
		/// <summary>
		/// Retrieves whether or not rawPath is relative.
		/// </summary>
		[IncludeInMemento]
		public bool IsRelative
		{
			get
			{
				if (!this._isRelativePathInitialized)
				{
					bool isUncReserved = false;
					// Also caches UNC status, which changes the RawPathIsUnc value used by IsRoot
					// and Equals.
					this._isRelativePath = FileSystemHelper.IsStringRelativePath(this.RawPathCorrected, out this._uri, out isUncReserved);
					this.RawPathIsUnc = isUncReserved;
					this._isRelativePathInitialized = true;
				}
				return this._isRelativePath;
			}
		}
		/// <summary>
		/// Retrieves whether or not rawPath is absolute.
		/// </summary>
		[IncludeInMemento]
		public bool IsAbsolute
		{
			get
			{
				return !this.IsRelative;
			}
		}
		/// <summary>
		/// For a relative path GetPathRoot returns "", and Directory.Exists returns false for it.
		/// </summary>
		private bool CheckIfVolumeOfPathExists()
		{
			return Directory.Exists(Path.GetPathRoot(this.RawPathCorrected));
		}
		/// <summary>
		/// Retrieves whether or not rawPath is root.
		/// </summary>
		[IncludeInMemento]
		public bool IsRoot
		{
			get
			{
				if (!this._isRootPathInitialized)
				{
					this._isRootPathInitialized = true;
					string rawPath = this.RawPathCorrected;
					#region Feststellung, ob der Pfad ein Stammordner ist (Unc- oder Local-Path hält)
					// Drive roots such as "C:" or "C:\"; only this and the UNC case below touch
					// the disk.
					if (((rawPath.Length == 3) || (rawPath.Length == 2)) && (rawPath[1] == ':'))
					{
						this._isRootPath = true;
						this._isVolumeExisting = this.CheckIfVolumeOfPathExists();
						return this._isRootPath;
					}
					else if (rawPath == "")
					{
						this._isRootPath = true;
						this._isVolumeExisting = true;
						return this._isRootPath;
					}
					else if (rawPath == "\\")
					{
						this._isRootPath = true;
						this._isVolumeExisting = true;
						return this._isRootPath;
					}
					else if ((this.RawPathIsUnc) && (rawPath.LastIndexOf(FileSystemHelper.DirectorySeparatorDefault) == 1) && (rawPath.Length > 2))
					{
						this._isRootPath = true;
						this._isVolumeExisting = this.CheckIfVolumeOfPathExists();
						return this._isRootPath;
					}

					this._isRootPath = false;
					if (this.IsRelative)
					{
						this._isVolumeExisting = true;
						return this._isRootPath;
					}
					this._isVolumeExisting = this.CheckIfVolumeOfPathExists();
					return this._isRootPath;

					#endregion
				}
				return this._isRootPath;
			}
		}
		/// <summary>
		/// Returns true if it is unknown whether this string is a path to a directory or a file!
		/// </summary>
		[IncludeInMemento]
		public virtual bool IsUndefined
		{
			get { return false; }
		}
		/// <summary>
		/// Returns true if this string is a path to a directory.
		/// </summary>
		[IncludeInMemento]
		public virtual bool IsDirectory
		{
			get { return false; }
		}
		/// <summary>
		/// Returns true if this string is a path to a file.
		/// </summary>
		[IncludeInMemento]
		public virtual bool IsFile
		{
			get { return false; }
		}

		#endregion

		#region P A T H - V E R W A L T U N G

		/// <summary>
		/// Retrieves the path of the parent directory.
		/// </summary>
		public IDirectoryPath ParentDirectoryPath
		{
			get
			{
				if (this._parentDirectoryPathInitialized)
				{
					return this._parentDirectoryPath;
				}
				
				this._parentDirectoryPathInitialized = true;
				
				// The parent of a root is the empty path, which is itself root, so walking up
				// always ends.
				if (this.IsRoot)
				{	// Erzeuge leeren Pfad!
					this._parentDirectoryPath = new DirectoryPath("");
					return this._parentDirectoryPath;
				}
				
				string rawPath = this.RawPathCorrected;
				int index = -1;
				string parentPath;

				// Action: Directory-Separator finden
				foreach (string s in FileSystemHelper.DirectorySeparators)
				{
					index = rawPath.LastIndexOf(s);
					if (index > -1)
						break;
				}

				if (index < 0)
				{	// kein Directory-Separator gefunden 
					// Reached only for a non-root name with a colon but no separator; the parent
					// is the drive, such as "d:".
					if ((rawPath.Length > 0) && (!this.RawPathIsUnc) && (rawPath.Contains(":")))
					{
						this._parentDirectoryPath = new DirectoryPath(this.LocalPathVolumeLetter + ":");
						return this._parentDirectoryPath;
					}
					this._parentDirectoryPath = new DirectoryPath("");	// gibt leeren Pfad zurück	// ist Name-Path
					return this._parentDirectoryPath;
				}
				// A leading separator, as in "\dir", gives the single-separator root as parent.
				if (index == 0)
				{
					this._parentDirectoryPath = new DirectoryPath(rawPath.Substring(0, 1));	// gibt Root-Dir zurück
					return this._parentDirectoryPath;
				}

				parentPath = rawPath.Substring(0, index);
				this._parentDirectoryPath = new DirectoryPath(parentPath);	// gibt diesen Pfad zurück
				return this._parentDirectoryPath;
			}
		}
    /// <summary>
    /// Zeigt an, wo welche Parameter stehen.
    /// </summary>
		public List<string> ParameterSeparators
		{
			get
			{
				return this._parameterSeparators;
			}
		}
		public void AddParameterSeparator(string parameterSeparator)
		{
			if (this._parameterSeparators.Contains(parameterSeparator))
				return;
			this._parameterSeparators.Add(parameterSeparator);
			// The next RawPathCorrected read reprocesses the path with the new separator.
			this._pathIsProcessed = false;
		}
		public List<string> GetParameters(string parameterSeparator)
		{
			if (this._parametersDictionary.ContainsKey(parameterSeparator))
				return this._parametersDictionary[parameterSeparator];
			
			// A path holds one separator, as ExtractParameter supports no more: another one is read
			// from the raw path without changing this path.
			if ((this._parameterSeparators.Count > 0) && !this._parameterSeparators.Contains(parameterSeparator))
			{
				Dictionary<string, List<string>> parametersDictionary;
				ExtractParameter(this.RawPath, new List<string> { parameterSeparator }, out parametersDictionary);
				return parametersDictionary[parameterSeparator];
			}

			// The first unknown separator is added to this path for good and the path reprocessed, so
			// the call changes later state and always finds the key.
			this.AddParameterSeparator(parameterSeparator);
			this.ProcessPath();
			return this._parametersDictionary[parameterSeparator];
		}

	  #endregion

		/// <summary>
		/// Order: same instance, then kind (skipped if either kind is undefined), then raw text
		/// ignoring case, then UNC URIs, UNC forms or full local paths, and parameters only if a
		/// path test matched.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null) return false;

			if (obj is String)
				throw new NotSupportedException("Noch umzustellen: Da kam ein Path als String zum Equals rein!");

			APath other = obj as APath;
			if (other == null)
				return false;

			// base.Equals is reference equality here.
			if (base.Equals(obj))
				return true;

			if (!this.IsUndefined && !other.IsUndefined)
			{
				if ((this.IsFile != other.IsFile) || (this.IsDirectory != other.IsDirectory))
					return false;
			}

			if (this.RawPath.Equals(other.RawPath, StringComparison.CurrentCultureIgnoreCase))
				return true;	// Pfade sind identisch!

			bool eq = false;
			if ((this.RawPathIsUnc) && (other.RawPathIsUnc))
			{	// Wenn beide Pfade als UNC verfasst sind, dann muss man diese einfach lexikalisch vergleichen.
				// Assumes both Uri values are not null when both raw paths are UNC.
				if (this.Uri.AbsolutePath.Equals(other.Uri.AbsolutePath, StringComparison.CurrentCultureIgnoreCase))
					eq = true;  // Pfade sind aus filesystem sicht identisch!
			}
			else if ((this.HasUncRepresentation) && (other.HasUncRepresentation))
			{	// Wenn beide Pfade eine UNC-Darstellung haben, werden die vollständigen Pfade verglichen.
				// GetFullPath may contact the file system or throw on a malformed path.
				string thisPath = Path.GetFullPath(this.UncPath);
				string otherPath = Path.GetFullPath(other.UncPath);

				if (thisPath.Equals(otherPath, StringComparison.CurrentCultureIgnoreCase))
					eq = true;  // Pfade sind aus filesystem sicht identisch!
			}
			else if ((this.HasLocalRepresentation) && (other.HasLocalRepresentation))
			{	// Wenn einer der Pfadangaben relativ ist und der andere nicht, sind sie nicht identisch
				if (this.IsRelative != other.IsRelative)
				{
					return false;  // Pfade sind aus filesystem sicht nicht identisch!
				}
				string thisPath = Path.GetFullPath(this.LocalPath);
				string otherPath = Path.GetFullPath(other.LocalPath);

				if (thisPath.Equals(otherPath, StringComparison.CurrentCultureIgnoreCase))
					eq = true;  // Pfade sind aus filesystem sicht identisch!
			}

			if (eq)
			{
				// Parameter lists must hold the same items, in any order; duplicates are only
				// checked by count.
				if ((this._parametersDictionary.Count == 0) && (other._parametersDictionary.Count == 0))
					return true;
				if (this._parametersDictionary.Count != other._parametersDictionary.Count)
					return false;

				foreach (string parameterSeparator in this._parametersDictionary.Keys)
				{
					// GetParameters adds the separator to the other path and reprocesses it when that path has
					// none yet; else it reads the raw path without changing it.
					List<string> parameterThis = this.GetParameters(parameterSeparator);
					List<string> parameterOther = other.GetParameters(parameterSeparator);

					int count = parameterThis.Count;
					if (!count.Equals(parameterOther.Count))
						return false;
					foreach (string s in parameterThis)
					{
						if (!parameterOther.Contains(s))
							return false;
					}
				}

				return true;

			}

			return eq;
		}
		public override string ToString()
		{
			return this.RawPath;
		}
		public override int GetHashCode()
		{
			// Built from the last segment of the corrected path, which paths Equals matches through
			// UNC or full-path resolution share.
			return this.RawPathCorrected.Substring(this.RawPathCorrected.LastIndexOfAny(FileSystemHelper.DirectorySeparatorChars) + 1).ToLower().GetHashCode();
		}


    #region I D A T A S E T   M E M B E R S


    /// <summary>
    /// Retrieves the dataset format of a path. All supported format of 
    /// implemented FilePath and DirectoryPath classes are FileSystem.
    /// </summary>
    public GARDETOR.Common.Core.Data.DatasetFormat DatasetFormat
    {
      get
      {
        return GARDETOR.Common.Core.Data.DatasetFormat.FileSystem;
      }
    }

    /// <summary>
    /// Retrieves the current workspace behind the current dataset.
    /// </summary>
    public GARDETOR.Common.Core.Data.IWorkspace Workspace
    {
      get
      {
        return this.ParentDirectoryPath;
      }
    }

    /// <summary>
    /// Retrieves whether or not the specified dataset equals the current one.
    /// </summary>
    /// <param name="dataset"></param>
    /// <returns></returns>
    public bool EqualsDataSource(GARDETOR.Common.Core.Data.IDataset dataset)
    {
      return Equals(dataset);
    }
    public void Dispose()
    {
    }

    #endregion


    public Data.IMemento CreateMemento(Data.IMementoMetaInformationLookUpTable metaInformationLookUpTable)
    {
      return MementoFactoryFileSystemPCL.CreatePath(this, metaInformationLookUpTable);
    }
    public void SetMemento(Data.IMemento memento)
    {
      IPath path = memento as IPath;
      if (path == null)
        throw new ArgumentException("Memento has to be of type IPath.");

      // The memento's corrected path is copied, but _pathIsProcessed is not set, so the first read
      // can rebuild it from RawPath.
      _rawPath = path.RawPath;
      _rawPathCorrected = path.RawPathCorrected;
      if (path.ParameterSeparators != null && path.ParameterSeparators.Count > 0)
      {
        foreach (string str in path.ParameterSeparators)
        {
          // Adds to what is already there; a separator already present makes Dictionary.Add throw.
          _parameterSeparators.Add(str);
          _parametersDictionary.Add(str, new List<string>());
          foreach (string s in path.GetParameters(str))
          {
            _parametersDictionary[str].Add(s);
          }
        }
      }

      this.ResetInitialization();
    }
    /// <summary>
    /// UNC, relative, URI, parent and separator-related caches are not reset and keep values from
    /// the previous path.
    /// </summary>
    private void ResetInitialization()
    {
      _localInitialized = false;
      _isRootPathInitialized = false;
      _isValidAsciiPathInitialized = false;
      _isValidAsciiPathInitialized = false;
      _isValidShortFilenamePathInitialized = false;
      _isValidInitialized = false;
    }
	}
}
