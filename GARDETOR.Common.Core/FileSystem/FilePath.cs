/*
 * Represents a file path on top of the shared APath parsing: IsFile is true, and the name parts
 * are read from the corrected path with System.IO.Path and cached on first use, with null meaning
 * not yet computed. Derived paths from Prepend and ChangeNameExtension are built by CreateNewPath
 * as FilePath and share this path's parameter separators and parameter dictionary.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.IO;

using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Core.FileSystem
{
  [DataContract]
  internal class FilePath : APath, IFilePath
  {
    private string _name;
    private string _nameExtension;
    private string _nameWithoutExtension;

    public FilePath(string rawPath)
      : base(rawPath)
    {
    }
    public FilePath(string rawPath, string correctedPath, List<string> parameterSeparators, Dictionary<string, List<string>> parametersDictionary)
      : base(rawPath, correctedPath, parameterSeparators, parametersDictionary)
    {
    }

    /// <summary>
    /// Retrieves whether or not rawPath is a local file.
    /// </summary>
    public override bool IsFile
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
        // For "C:\d\report.txt" Name is "report.txt", NameExtension ".txt" including the dot, and
        // NameWithoutExtension "report".
        if(this._name==null)
          this._name = Path.GetFileName(this.RawPathCorrected);
        return this._name;
      }
    }
    public override string NameExtension
    {
      get
      {
        if (this._nameExtension == null)
          this._nameExtension = Path.GetExtension(this.RawPathCorrected);
        return this._nameExtension;
      }
    }
    public override string NameWithoutExtension
    {
      get
      {
        if (this._nameWithoutExtension == null)
          this._nameWithoutExtension = Path.GetFileNameWithoutExtension(this.RawPathCorrected);
        return this._nameWithoutExtension;
      }
    }

    protected override IPath CreateNewPath(string path, string pathCorrected, List<string> parameterSeparators, Dictionary<string, List<string>> parametersDictionary)
    {
      return new FilePath(path, pathCorrected, parameterSeparators, parametersDictionary);
    }


    #region I F I L E   P A T H   M E M B E R

    public IFilePath ChangeNameExtension(string newNameExtension)
    {
      // For "a\b.txt" and "csv" this gives "a\b.csv"; a null extension removes it. The result is
      // used as both raw and corrected path, so parameter text in the raw path is dropped.
      string newPath = System.IO.Path.ChangeExtension(this.RawPathCorrected, newNameExtension);

      return this.CreateNewPath(newPath, newPath, ParameterSeparators, _parametersDictionary) as IFilePath;
    }

    public new IFilePath Prepend(string toPrepend)
    {
      // The as-cast cannot fail here because CreateNewPath always builds a FilePath.
      return base.Prepend(toPrepend) as IFilePath;
    }
    public new IFilePath Prepend(IDirectoryPath toPrepend)
    {
      return base.Prepend(toPrepend) as IFilePath;
    }

    #endregion
  }
}
