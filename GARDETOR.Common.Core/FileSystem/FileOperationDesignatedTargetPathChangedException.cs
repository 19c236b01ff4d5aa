using System;

namespace GARDETOR.Common.Core.FileSystem {
  /// <summary>
  /// Exception which can and will be thrown if the determined filepath of an file operation has changed.
  /// </summary>
  public class FileOperationDesignatedTargetPathChangedException : Exception {
    /// <summary>
    /// Carries the operation and the three paths so handlers can see which target was recorded and
    /// which one replaced it.
    /// </summary>
    private IFilePath     _actualPath;
    private IFilePath     _designatedPath;
    private IFileOperation _fileOperation;
    private IFilePath     _initialFilePath;

    /// <summary>
    /// Creates an instance of the type <see cref="FileOperationDesignatedTargetPathChangedException" />.
    /// </summary>
    /// <param name="fileOperation">The file operation which caused the exception</param>
    /// <param name="initialFilePath">The designated path to which the file operation should be executed.</param>
    /// <param name="designatedPath">The first determined target path by the file operation.</param>
    /// <param name="actualPath">The actual path to which the file operation should be executed.</param>
    public FileOperationDesignatedTargetPathChangedException(IFileOperation fileOperation, IFilePath initialFilePath, IFilePath designatedPath, IFilePath actualPath) {
      // No message is passed to the base Exception; the details appear only through the properties
      // and ToString.
      _fileOperation   = fileOperation;
      _initialFilePath = initialFilePath;
      _designatedPath  = designatedPath;
      _actualPath      = actualPath;
    }

    /// <summary>
    /// The file operation which caused the exception
    /// </summary>
    public IFileOperation FileOperation {
      get {
        return _fileOperation;
      }
    }

    /// <summary>
    /// The file path the file operation should be executed to.
    /// </summary>
    public IFilePath InitialFilePath {
      get {
        return _initialFilePath;
      }
    }

    /// <summary>
    /// The first determined target path by the file operation.
    /// </summary>
    public IFilePath DesignatedPath {
      get {
        return _designatedPath;
      }
    }

    /// <summary>
    /// The actual path to which the file operation should be executed.
    /// </summary>
    public IFilePath ActualPath {
      get {
        return _actualPath;
      }
    }

    /// <summary>
    /// A string representation of this instance.
    /// </summary>
    public override string ToString() {
      // Note that ToString overrides the usual exception text, so logs show the paths but no stack
      // trace.
      return "DesignatedTargetPath '" + DesignatedPath + "' from InitialPath '" + InitialFilePath + "' should be changed to'" + ActualPath + "', but is not allowed (FileOperation: " + FileOperation + ").";
    }
  }
}
