/*
 * Prepares an existing file for reuse under its own name. It can copy the file to a .bak file
 * beside it, and can delete it or, failing that, truncate it. The target path is the initial path,
 * so Process always returns its input. Failures in backup, delete or truncate are logged, not
 * thrown.
 */
using static GARDETOR.Global.Core;

namespace GARDETOR.Common.Core.FileSystem {
  internal class FileOperationUseNextOpenableFileName : AFileOperation {
    private FileAccessGI _access;

    private bool _backup;

    private bool _makeNew;

    private FileShareGI _share;

    public FileOperationUseNextOpenableFileName(FileAccessGI access, FileShareGI share, bool makeNew, bool backup) {
      _access  = access;
      _share   = share;
      _makeNew = makeNew;
      _backup  = backup;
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

      if (retval.IsExisting) {
        if (_backup) {
          try {
            // The backup replaces the extension, so data.txt becomes data.bak, overwriting any
            // earlier backup. data.csv in the same folder would also write to data.bak.
            Global.Core.FileSystem.FileSystemManager.CopyFile(retval, Global.Core.FileSystem.PathFactory.CreateFilePath(retval.ParentDirectoryPath, retval.NameWithoutExtension + ".bak"), true);
          }
          catch {
            BasicFrameDefault.EH.LogException(new System.Exception("FileOperationUseNextOpenableFileName: OrginalDatei '" + retval + "' konnte nicht gebackupt werden."));
          }
        }

        // Without makeNew, the file is left as it is after the optional backup.
        if (_makeNew) {
          try {
            Global.Core.FileSystem.FileSystemManager.DeleteFile(retval, false);
          }
          catch {
            try {
              Global.Core.FileSystem.FileSystemManager.OpenFile(retval, FileModeGI.Truncate, FileAccessGI.Write, FileShareGI.ReadWrite).Dispose();
            }
            catch {
              BasicFrameDefault.EH.LogException(new System.Exception("FileOperationUseNextOpenableFileName: OrginalDatei '" + retval + "' konnte nicht geloescht oder getruncated werden."));
            }
          }
        }
      }

      return retval;
    }

    #endregion
  }
}
