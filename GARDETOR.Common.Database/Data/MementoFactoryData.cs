/*
 * Builds serializable dumps for database workspaces and data tables when the global memento system
 * asks for one. Creating an instance registers a handler that picks a factory method by the
 * requested memento type. The handler fills in the result only when a factory built something.
 * Every factory method returns null while the authorization manager is not initialized, and checks
 * the recorded originator type or the live object's type before building.
 */
using System;

using GARDETOR.Common.Database;
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Licensing;
using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Database.Data
{
    /// <summary>
    /// MementoFactory implementation
    /// </summary>
    public class MementoFactoryData
    {
        /// <summary>
        /// Read once when the type is initialized; the field keeps the object that was the global
        /// default at that moment.
        /// </summary>
        private static IAuthorizationManager _authorizationManager = GARDETOR.Global.Core.AuthorizationManagerDefault;

        #region construction

        /// <summary>
        /// Constructor
        /// </summary>
        public MementoFactoryData()
        {
            // Each construction adds another handler, so creating the factory twice registers it
            // twice.
            GARDETOR.Global.Core.Memento.AddCreateMementoRequestHandler(new CreateMementoRequest(Memento_OnCreateMementoRequest), DelegateOrder.Default);
        }
        #endregion //construction

        #region Factory methods

        /// <summary>
        /// This method handles a create momento request.
        /// </summary>
        /// <param name="args">The momento request arguments.</param>
        private void Memento_OnCreateMementoRequest(ICreateMementoRequestEventArgs args)
        {
            object value = null;
            // IDataTable is tested first, so a type implementing both interfaces is handled as a
            // data table.
            if (Global.Core.Reflection.ReflectionManager.ImplementsInterface(args.MementoType, typeof(IDataTable)))
                value = CreateDataset(args);
            else if (Global.Core.Reflection.ReflectionManager.ImplementsInterface(args.MementoType, typeof(IWorkspaceDatabase)))
                value = CreateWorkspace(args);

            // A null result leaves args.Result as it was, so a result set by another registered
            // handler is not cleared.
            if (value != null)
                args.Result = value;
        }

        #region Data

        /// <summary>
        /// Creates a workspace memento request.
        /// </summary>
        public static IWorkspace CreateWorkspace(ICreateMementoRequestEventArgs args)
        {
            if (!_authorizationManager.Initialized) return null;

            // The originator type comes from the lookup-table entry for the property set; an
            // originator that is not a database workspace yields null.
            if (Global.Core.Reflection.ReflectionManager.ImplementsInterface(args.MetaInformationLookUpTable[args.PropertySetRepresentation].Originator, typeof(IWorkspaceDatabase)))
                return new WorkspaceDatabaseDump(args.PropertySetRepresentation, args.MetaInformationLookUpTable);
            return null;
        }

        /// <summary>
        /// Creates a workspace memento request.
        /// </summary>
        public static IMemento CreateWorkspace(IWorkspace toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
        {
            if (!_authorizationManager.Initialized) return null;

            // Only database workspaces are dumped; any other workspace yields null.
            if (toDump is IWorkspaceDatabase)
                return new WorkspaceDatabaseDump(toDump, metaInformationLookUpTable);
            return null;
        }

        /// <summary>
        /// Creates a data table memento request.
        /// </summary>
        public static IDataset CreateDataset(ICreateMementoRequestEventArgs args)
        {
            if (!_authorizationManager.Initialized) return null;

            // This checks the recorded originator, not args.MementoType, so both must match for
            // the data-table path to build anything.
            Type type = args.MetaInformationLookUpTable[args.PropertySetRepresentation].Originator;

            if (Global.Core.Reflection.ReflectionManager.ImplementsInterface(type, typeof(IDataTable)))
                return MementoFactoryDatabase.CreateDataTable(args);
            
            return null;
        }

        /// <summary>
        /// Creates a data table memento request.
        /// </summary>
        public static IMemento CreateDataset(IDataset toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
        {
            if (!_authorizationManager.Initialized) return null;

            IDataTable dataTable = toDump as IDataTable;

            // The dump itself comes from MementoFactoryDatabase; this method only checks the type.
            if (dataTable != null)
                return MementoFactoryDatabase.CreateDataTable(dataTable, metaInformationLookUpTable);

            return null;
        }
        #endregion //Data

        #endregion //Factory methods
    }
}
