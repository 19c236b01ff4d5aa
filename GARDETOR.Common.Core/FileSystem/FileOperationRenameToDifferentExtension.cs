/*
 * Moves an existing file aside by copying it to the same name with another extension. It then
 * deletes the original or, if deletion fails, truncates it. The returned path is always the
 * initial path.
 */
using System;
using System.IO;
using static GARDETOR.Global.Core;

namespace GARDETOR.Common.Core.FileSystem {
  internal class FileOperationRenameToDifferentExtension : AFileOperation {
    private string _extension;

    private int _fileSizeThreshold;

    public FileOperationRenameToDifferentExtension(string extension, int fileSizeThreshold) {
      // Only a leading dot triggers this branch, and the last dot-separated segment is kept. For
      // example, ".tar.bak" splits into "", "tar" and "bak", giving "bak".
      if (extension.StartsWith(".")) {
        extension = extension.Split(new[] { '.' })[extension.Split(new[] { '.' }).Length - 1];
      }

      _extension = extension.Trim();

      _fileSizeThreshold = Math.Max(0, fileSizeThreshold);
    }

    #region PROTECTED METHODS

    protected override IFilePath DetermineTargetPath(IFilePath initialFilePath) {
      return initialFilePath;
    }

    #endregion

    #region IFileOperation Members

    public override IFilePath Process(IFilePath initialFilePath) {
      if (!initialFilePath.IsExisting) {
        return initialFilePath;
      }

      var retval = GetDesignatedTargetFilePath(initialFilePath);

      // A threshold of 0 means always rename. With a threshold of 1024, a 500-byte file returns
      // early and is left untouched, while a 2048-byte file is renamed.
      if (_fileSizeThreshold > 0 && _fileSizeThreshold > Global.Core.FileSystem.FileSystemItemInfoFactory.Create(retval).Size) {
        return retval;
      }

      var toPath = retval.ChangeNameExtension(_extension);

      // Overwrite is true, so any existing file that already has the target extension is replaced.
      Global.Core.FileSystem.FileSystemManager.CopyFile(retval, toPath, true);

      try {
        Global.Core.FileSystem.FileSystemManager.DeleteFile(retval, false);
      }
      catch {
        try {
          // Truncating keeps the file but empties it. If this also fails, the failure is only
          // logged and the path is returned anyway.
          Global.Core.FileSystem.FileSystemManager.OpenFile(retval, FileModeGI.Truncate, FileAccessGI.Write, FileShareGI.ReadWrite).Dispose();
        }
        catch {
          BasicFrameDefault.EH.LogException(new Exception("FileOperationRenameToDifferentExtension: OrginalDatei '" + retval + "' konnte nicht geloescht oder getruncated werden."));
        }
      }

      return retval;
    }

    #endregion
  }
}
