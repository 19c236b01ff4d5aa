/*
 * Restores path objects from mementos. The constructor registers a handler with the global memento
 * service. Each create request whose originator type implements IFilePath, IDirectoryPath or IPath
 * gets a new path instance whose state is restored through SetMemento. Requests for other types,
 * and any request while the authorization manager is not initialized, leave the result untouched.
 */
namespace GARDETOR.Common.Core.FileSystem
{
    /// <summary>
    /// Factory class utilized for creation of <see cref="IFilePath"/>, <see cref="IDirectoryPath"/> and "<see cref="IPath"/> 
    /// instances originating from the <see cref="IMemento"/> principle.
    /// </summary>
    public class MementoFactoryFileSystem
    {
        #region Fields

        private static Licensing.IAuthorizationManager _authorizationManager = Global.Core.AuthorizationManagerDefault; 
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        public MementoFactoryFileSystem()
        {
            // Registered with DelegateOrder.Last; every new instance of this class adds one more
            // handler.
            Global.Core.Memento.AddCreateOriginatorRequestHandler(Memento_OnCreateOriginatorRequest, DelegateOrder.Last);
        }
        #endregion

        #region Event Handling
        private void Memento_OnCreateOriginatorRequest(ICreateOriginatorRequestEventArgs args)
        {
            Data.IMementoOriginator originator = null;

            // Tested from the most specific interface down, so a type implementing both IFilePath
            // and IPath is restored as a FilePath.
            if (Global.Core.Reflection.ReflectionManager.ImplementsInterface(args.OriginatorType, typeof(IFilePath)))
            {
                originator = (Data.IMementoOriginator)CreateFilePathOriginator(args.Memento);
            }
            else if (Global.Core.Reflection.ReflectionManager.ImplementsInterface(args.OriginatorType, typeof(IDirectoryPath)))
            {
                originator = (Data.IMementoOriginator)CreateDirectoryPathOriginator(args.Memento);
            }
            else if (Global.Core.Reflection.ReflectionManager.ImplementsInterface(args.OriginatorType, typeof(IPath)))
            {
                originator = (Data.IMementoOriginator)CreateUndefinedPathOriginator(args.Memento);
            }

            // Result is only written when a path was created, so otherwise a value set by another
            // handler is kept.
            if (originator != null)
            {
                args.Result = originator;
            }
        }
        #endregion

        #region Functions
        private static IFilePath CreateFilePathOriginator(Data.IMemento memento)
        {
            if (!_authorizationManager.Initialized)
            {
                return null;
            }

            // Starts from an empty FilePath; SetMemento then replaces its state with the stored
            // one.
            FilePath path = new FilePath("");
            path.SetMemento(memento);
            return path;
        }

        private static IDirectoryPath CreateDirectoryPathOriginator(Data.IMemento memento)
        {
            if (!_authorizationManager.Initialized)
            {
                return null;
            }

            DirectoryPath path = new DirectoryPath("");
            path.SetMemento(memento);
            return path;
        }

        private static IPath CreateUndefinedPathOriginator(Data.IMemento memento)
        {
            if (!_authorizationManager.Initialized)
            {
                return null;
            }

            UndefinedPath path = new UndefinedPath("");
            path.SetMemento(memento);
            return path;
        }
        #endregion
    }
}
