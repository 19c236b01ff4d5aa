/*
 * Answers memento creation requests for connection information. The constructor subscribes a
 * handler to the global memento service; when a request names a type implementing
 * IConnectionInformation, the handler builds a ConnectionInformationDump from the request's
 * property set. Both static factory methods return null until the shared authorization manager is
 * initialized.
 */
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Licensing;

namespace GARDETOR.Common.Database.ConnectionInformation {
    public class MementoFactoryConnectionInformation {
        #region MementoFactoryConnectionInformation() ...

        #region Public Functions ...

        public MementoFactoryConnectionInformation() {
            // Each new instance adds another subscription, so constructing it twice registers the
            // handler twice.
            GARDETOR.Global.Core.Memento.AddCreateMementoRequestHandler(Memento_OnCreateMementoRequest, DelegateOrder.ThirdLast);
        }

        #endregion // Public Functions
        #endregion // MementoFactoryConnectionInformation

        #region Private Functions ...

        void Memento_OnCreateMementoRequest(ICreateMementoRequestEventArgs args) {
            object result = null;
            // Requests for other types leave result null, so the handler does nothing.
            if ((Global.Core.Reflection.ReflectionManager.ImplementsInterface(args.MementoType, typeof(IConnectionInformation)))) {
                result = CreateConnectionInformation(args);
            }
            // A null result leaves args.Result as it was, so a refused or unmatched request does
            // not overwrite a value set by another handler.
            if (result != null) {
                args.Result = result;
            }
        }

        #region Fields ...

        /// <summary>
        /// Read once when the type is first used and shared by all instances and both factory
        /// methods.
        /// </summary>
        private static IAuthorizationManager _authorizationManager = GARDETOR.Global.Core.AuthorizationManagerDefault;

        #endregion // Fields

        #endregion // Private Functions

        #region Properties ...

        #region Public Functions ...

        public static IConnectionInformation CreateConnectionInformation(ICreateMementoRequestEventArgs args) {
            if (!(_authorizationManager.Initialized))
                return null;

            return new ConnectionInformationDump(args.PropertySetRepresentation, args.MetaInformationLookUpTable);
        }

        /// <summary>
        /// Direct counterpart for callers holding a live object.
        /// </summary>
        public static IMemento CreateConnectionInformation(IConnectionInformation toDump,
                                                           IMementoMetaInformationLookUpTable metaInformationLookUpTable) {
            if (!(_authorizationManager.Initialized))
                return null;

            return new ConnectionInformationDump(toDump, metaInformationLookUpTable);
        }

        #endregion // Public Functions

        #endregion // Properties
    }
}
