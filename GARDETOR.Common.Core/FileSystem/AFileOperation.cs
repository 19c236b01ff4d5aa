/*
 * Base for file operations that map an initial file path to a target path and require that mapping
 * to stay stable. GetDesignatedTargetFilePath asks the subclass's DetermineTargetPath, and the
 * first answer for each initial path is remembered. A later, different answer for the same path is
 * logged and throws FileOperationDesignatedTargetPathChangedException.
 * ValidateTargetPathNotChanged lets a subclass compare an actual target with the remembered one.
 */
using System;
using System.Collections.Generic;
using GARDETOR.Common.Core.Data;
using static GARDETOR.Global.Core;

namespace GARDETOR.Common.Core.FileSystem {
  internal abstract class AFileOperation : IFileOperation {
    private Dictionary<IFilePath, IFilePath> _initialPathDesignatedTargetPathDict = new Dictionary<IFilePath, IFilePath>();

    #region PROTECTED METHODS

    protected abstract IFilePath DetermineTargetPath(IFilePath initialFilePath);

    /// <summary>
    /// The new target replaces the stored one before the exception is thrown, so repeating the call
    /// with that same target afterwards succeeds silently.
    /// </summary>
    protected void AddDesignatedTargetPath(IFilePath initialPath, IFilePath designatedTargetPath) {
      if (!_initialPathDesignatedTargetPathDict.ContainsKey(initialPath)) {
        _initialPathDesignatedTargetPathDict.Add(initialPath, designatedTargetPath);
      }
      else if (!_initialPathDesignatedTargetPathDict[initialPath].Equals(designatedTargetPath)) {
        var previousTargetPath = _initialPathDesignatedTargetPathDict[initialPath];
        BasicFrameDefault.EH.LogException(new Exception("DesignatedTargetPath changed from '" + _initialPathDesignatedTargetPathDict[initialPath] + "' to '" + designatedTargetPath + "'."));
        _initialPathDesignatedTargetPathDict[initialPath] = designatedTargetPath;
        throw new FileOperationDesignatedTargetPathChangedException(this, initialPath, previousTargetPath, designatedTargetPath);
      }
    }

    protected void ValidateTargetPathNotChanged(IFilePath initialPath, IFilePath actualTargetPath) {
      // Initial paths that never went through GetDesignatedTargetFilePath are not checked.
      if (!_initialPathDesignatedTargetPathDict.ContainsKey(initialPath)) {
        return;
      }

      if (!_initialPathDesignatedTargetPathDict[initialPath].Equals(actualTargetPath)) {
        throw new FileOperationDesignatedTargetPathChangedException(this, initialPath, _initialPathDesignatedTargetPathDict[initialPath], actualTargetPath);
      }
    }

    #endregion

    #region IFileOperation Members

    /// <summary>
    /// Initial paths are matched as dictionary keys, using the IFilePath's own Equals and
    /// GetHashCode.
    /// </summary>
    public IFilePath GetDesignatedTargetFilePath(IFilePath initialFilePath) {
      var retval = DetermineTargetPath(initialFilePath);

      AddDesignatedTargetPath(initialFilePath, retval);

      return retval;
    }

    public abstract IFilePath Process(IFilePath initialFilePath);

    #endregion
  }
}
