/*
 * Supplies mementos for path objects. The constructor subscribes to the global memento creation
 * request. For requests whose type implements IPath, the handler builds a FilePathDump,
 * DirectoryPathDump or UndefinedPathDump. Both CreatePath methods return null while the
 * authorization manager is not initialized.
 */
using System;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Licensing;
using static GARDETOR.Global.Core;

namespace GARDETOR.Common.Core.FileSystem {
  /// <summary>
  /// Creates <see cref="IMemento" />s collected in the assembly "Common.Core".
  /// </summary>
  public class MementoFactoryFileSystemPCL {
    /// <summary>
    /// Creates an instance of the type <see cref="MementoFactoryFileSystemPCL" />.
    /// </summary>
    public MementoFactoryFileSystemPCL() {
      // Each instance registers its own handler, so creating several instances registers several
      // handlers.
      Memento.AddCreateMementoRequestHandler(Memento_OnCreateMementoRequest, DelegateOrder.Default);
    }

    /// <summary>
    /// Result is set only when a dump was built, so a request for a non-path type, or one made
    /// while unauthorized, keeps whatever Result it already had.
    /// </summary>
    private void Memento_OnCreateMementoRequest(ICreateMementoRequestEventArgs args) {
      object createdMemento = null;

      if (Global.Core.Reflection.ReflectionManager.ImplementsInterface(args.MementoType, typeof(IPath))) {
        createdMemento = CreatePath(args);
      }

      if (createdMemento != null) {
        args.Result = createdMemento;
      }
    }

    #region PATH

    private static IAuthorizationManager _authorizationManager = AuthorizationManagerDefault;

    public static IMemento CreatePath(IPath toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable) {
      if (!_authorizationManager.Initialized) {
        return null;
      }

      // File path is tested before directory path, so an object implementing both is dumped as a
      // file path.
      if (toDump is IFilePath) {
        return new FilePathDump((IFilePath) toDump, metaInformationLookUpTable);
      }

      if (toDump is IDirectoryPath) {
        return new DirectoryPathDump((IDirectoryPath) toDump, metaInformationLookUpTable);
      }

      if (toDump != null) {
        return new UndefinedPathDump(toDump, metaInformationLookUpTable);
      }

      // Reached only when toDump is null.
      throw new NotImplementedException();
    }

    /// <see cref="IMemento" />
    public static IPath CreatePath(ICreateMementoRequestEventArgs args) {
      if (!_authorizationManager.Initialized) {
        return null;
      }

      // The originator type is taken from the meta-information recorded for the property set, not
      // from args.MementoType.
      var t = args.MetaInformationLookUpTable[args.PropertySetRepresentation].Originator;

      if (Global.Core.Reflection.ReflectionManager.ImplementsInterface(t, typeof(IFilePath))) {
        return new FilePathDump(args.PropertySetRepresentation, args.MetaInformationLookUpTable);
      }

      if (Global.Core.Reflection.ReflectionManager.ImplementsInterface(t, typeof(IDirectoryPath))) {
        return new DirectoryPathDump(args.PropertySetRepresentation, args.MetaInformationLookUpTable);
      }

      if (Global.Core.Reflection.ReflectionManager.ImplementsInterface(t, typeof(IPath))) {
        return new UndefinedPathDump(args.PropertySetRepresentation, args.MetaInformationLookUpTable);
      }

      // Reached when the recorded originator type does not implement IPath.
      throw new NotImplementedException();
    }

    #endregion
  }
}
