/*
 * Represents a directory path on top of the shared APath parsing, and also acts as a file-system
 * workspace whose datasets are the files and subdirectories directly inside it. Name is computed
 * once from the corrected path and cached. Child directory paths are built through CreateNewPath
 * and share this path's separators and parameter dictionary; child file paths come from the global
 * path factory and then get this path's separators added. Exists, Delete and ValidateDatasetName
 * each try a dataset name both as a child file and as a child directory. The Import overloads,
 * Open and ConnectionProperties throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Runtime.Serialization;

using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Core.FileSystem
{
  [DataContract]
  [DebuggerDisplay("{RawPath}, IsValid:{IsValid}")]
  internal class DirectoryPath : APath, IDirectoryPath
  {

    #region I P A T H   P R O P E R T I E S

    private string _name;
    /// <summary>
    /// Separate flag because the computed name can be empty (root paths), so the cached value alone
    /// cannot mark it as done.
    /// </summary>
    private bool _nameInitialized = false;

    public string Description
    {
      get { return ""; }
    }
    
    #endregion

    #region C O N S T R U C T O R S

    /// <summary>
    /// Constructor for string based path 
    /// </summary>
    /// <param name="rawPath">path to use</param>
    public DirectoryPath(string rawPath)
      : base(rawPath)
    {
    }
    public DirectoryPath(string rawPath, string correctedPath, List<string> parameterSeparators, Dictionary<string, List<string>> parametersDictionary)
      : base(rawPath, correctedPath, parameterSeparators, parametersDictionary)
    {
    }

    #endregion


    #region I P A T H   M E M B E R

    public override bool IsDirectory
    {
      get
      {
        return true;
      }
    }

    public override string Name
    {
      get
      {
        if (this._nameInitialized)
          return this._name;
        this._nameInitialized = true;

        // Root paths such as "C:\", "\" or "" have an empty name.
        if (this.IsRoot)
        {
          this._name = "";
          return this._name;
        }

        string rawPath = this.RawPathCorrected;
        int index = -1;
        // The loop stops at the first separator string, in list order, that occurs anywhere in the
        // path and uses its last position; separators later in the list are not compared.
        foreach (string s in FileSystemHelper.DirectorySeparators)
        {
          index = rawPath.LastIndexOf(s);
          if (index > -1)
            break;
        }

        // No separator at all: the whole corrected path is the name, e.g. "data" gives "data".
        if ((index < 0) && (rawPath.Length > 0))
        {
          this._name = this.RawPathCorrected;    // gibt Pfad zurück
          return this._name;
        }
        // A path whose separator found is at the start, e.g. "\x", yields that separator as the
        // name.
        if (index == 0)
        {
          this._name = rawPath.Substring(0, 1);	// gibt Root-Dir zurück
          return this._name;
        }

        // Text after the separator, e.g. "C:\data\logs" gives "logs".
        this._name = rawPath.Substring(index + 1);
        return this._name;
      }
    }

    public override string NameExtension
    {
      get { return ""; }
    }
    public override string NameWithoutExtension
    {
      // Directories have no extension, so this is the same as Name.
      get { return this.Name; }
    }

    protected override IPath CreateNewPath(string path, string pathCorrected, List<string> parameterSeparators, Dictionary<string, List<string>> parametersDictionary)
    {
      // Keeps derived paths (Prepend, AppendDirectoryPath) of type DirectoryPath; the base
      // constructor normalizes the corrected path with CorrectPath instead of extracting
      // parameters again.
      return new DirectoryPath(path, pathCorrected, parameterSeparators, parametersDictionary);
    }

    #endregion

    #region I D I R E C T O R Y P A T H   M E M B E R

    public IDirectoryPath AppendDirectoryPath(string relativeDirectoryPath)
    {
      // Built from the corrected path and passed as both raw and corrected path, so parameter text
      // in this raw path is not carried over. Path.Combine returns relativeDirectoryPath alone
      // when it is rooted.
      string newPath = System.IO.Path.Combine(this.RawPathCorrected, relativeDirectoryPath);
      return (IDirectoryPath)this.CreateNewPath(newPath, newPath, ParameterSeparators, _parametersDictionary);
    }
    public IFilePath AppendFilePath(string relativeFilePath)
    {
      IFilePath newFilePath = Global.Core.FileSystem.PathFactory.CreateFilePath(this, relativeFilePath);
      foreach (string s in ParameterSeparators)
      {
        // Each new separator marks the new file path for reprocessing, so its parameters are read
        // on next use.
        newFilePath.AddParameterSeparator(s);
      }
      return newFilePath;
    }
    public new IDirectoryPath Prepend(string toPrepend)
    {
      // Hides the base method to return IDirectoryPath; the cast holds because CreateNewPath here
      // always builds a DirectoryPath.
      return (IDirectoryPath)base.Prepend(toPrepend);
    }
    public new IDirectoryPath Prepend(IDirectoryPath toPrepend)
    {
      return (IDirectoryPath)base.Prepend(toPrepend);
    }

    #endregion

    #region I W O R K S P A C E   M E M B E R S

    /// <summary>
    /// Retrieves the connection properties of the current workspace.
    /// </summary>
    public IPropertySet ConnectionProperties
    {
      get
      {
        throw new NotSupportedException();
      }
    }
    /// <summary>
    /// Retrieves the path of the workspace defined by the current connection properties.
    /// </summary>
    public IPath Path
    {
      get
      {
        // A directory is its own workspace path.
        return this;
      }
    }
    /// <summary>
    /// Retrieves the the category of the current workspace.
    /// </summary>
    public WorkspaceCategory WorkspaceCategory
    {
      get
      {
        return WorkspaceCategory.FileSystem;
      }
    }
    /// <summary>
    /// Retrieves the supported dataset formats of the workspace. 
    /// </summary>
    public DatasetFormat SupportedDatasetFormats
    {
      get
      {
        return DatasetFormat.NestedWorkspace | DatasetFormat.FileSystem;
      }
    }
    /// <summary>
    /// Retrieves whether or not the specified dataset name exists.
    /// </summary>
    /// <param name="datasetName">the dataset name</param>
    /// <returns></returns>
    public bool Exists(string datasetName)
    {
      // Tried as a file first, then as a directory; true if either exists.
      return this.AppendFilePath(datasetName).IsExisting ||
        this.AppendDirectoryPath(datasetName).IsExisting;
    }
    /// <summary>
    /// Opens the workspace to list all datasets available in it.
    /// </summary>
    /// <returns></returns>
    public IList<string> GetDatasetNames()
    {
      IList<string> datasetNames = new List<string>();

      // File names are listed before directory names; a name is not removed if it appears in both.
      foreach (IFilePath filePath in Global.Core.FileSystem.FileSystemManager.GetFiles(this, null, false))
      {
        datasetNames.Add(filePath.Name);
      }
      
      foreach (IDirectoryPath directoryPath in Global.Core.FileSystem.FileSystemManager.GetDirectories(this, null, false))
      {
        datasetNames.Add(directoryPath.Name);
      }

      return datasetNames;
    }
    public IDataset Import(IDataset dataset)
    {
      throw new NotSupportedException();
    }
    public IDataset Import(IDataset dataset, string newDatasetName)
    {
      throw new NotSupportedException();
    }

    public void Import(IWorkspace workspace)
    {
      throw new NotSupportedException();
    }
    public IDataset Open(string datasetName)
    {
      throw new NotSupportedException();
    }

    public void Delete(string datasetName)
    {
      IDataset dataset = null;

      IFilePath filePath = this.AppendFilePath(datasetName);
      if (filePath.IsExisting)
        dataset = filePath;

      IDirectoryPath directoryPath = this.AppendDirectoryPath(datasetName);
      if (directoryPath.IsExisting)
      {
        // A name that exists as both file and directory throws before anything is deleted. If it
        // exists as neither, dataset stays null and Delete(IDataset) does nothing.
        if (dataset != null)
          throw new ArgumentException("Can't delete '" + datasetName + "', as it is ambiguous. The name '" + datasetName + "' exists in directory '" + this.RawPathCorrected + "' as file and directory.");

        dataset = directoryPath;
      }

      this.Delete(dataset);
    }
    public void Delete(IDataset dataset)
    {
      IDirectoryPath directoryPath = dataset as IDirectoryPath;
      // Only direct children are deleted: the item's parent must equal this directory through
      // APath.Equals. Any other dataset, or null, is ignored without error.
      if ((directoryPath != null) && (directoryPath.ParentDirectoryPath.Equals(this)))
      {
        Global.Core.FileSystem.FileSystemManager.DeleteDirectory(directoryPath, false);
        return;
      }
      IFilePath filePath = dataset as IFilePath;
      if ((filePath != null) && (filePath.ParentDirectoryPath.Equals(this)))
      {
        Global.Core.FileSystem.FileSystemManager.DeleteFile(filePath, false);
        return;
      }
    }

    public ValidateDatasetNameResult ValidateDatasetName(string datasetName, out string correctedDatasetName)
    {
      correctedDatasetName = null;

      // The name is checked as a file first; if it is valid as a file but no such file exists, the
      // directory form decides the result instead.
      IPath path = this.AppendFilePath(datasetName);
      if (path.IsValid && !path.IsExisting)
      {
        path = this.AppendDirectoryPath(datasetName);
      }

      // Only OK or InvalidChar is returned, and correctedDatasetName is always left null.
      if (path.IsValid)
        return ValidateDatasetNameResult.OK;

      return ValidateDatasetNameResult.InvalidChar;
    }

    #endregion

  }
}
