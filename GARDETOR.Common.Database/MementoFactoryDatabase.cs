/*
 * Builds dump (memento) objects for database types: data rows, row templates, row collections,
 * selection sets, data tables and database management systems. Most types have a pair of static
 * methods. One rebuilds from the property-set representation in the request args, and the other
 * wraps a live object. Every method returns null until the authorization manager reports
 * Initialized. Each instance subscribes Memento_OnCreateMementoRequest to the core memento
 * service. That handler picks a factory by the interface the requested type implements and sets
 * args.Result only when a dump was built.
 */
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Licensing;

namespace GARDETOR.Common.Database
{
    public class MementoFactoryDatabase
    {
        /// <summary>
        /// Read once, when the type's static fields are initialized, not on each call. Every
        /// factory method checks Initialized on this captured instance.
        /// </summary>
        private static IAuthorizationManager _authorizationManager = Global.Core.AuthorizationManagerDefault;

        #region ctor
        public MementoFactoryDatabase()
        {
            // Registration happens in the constructor, so every new instance adds another handler.
            Global.Core.Memento.AddCreateMementoRequestHandler(Memento_OnCreateMementoRequest, (DelegateOrder)80);
        }

        private void Memento_OnCreateMementoRequest(ICreateMementoRequestEventArgs args)
        {
            object memento = null;

            // The checks run in this order and the first match wins. A type implementing both
            // IDataRow and IDataTable, for example, is built as a data row. There is no branch for
            // IDatabaseManagementSystem, so requests for it leave args.Result untouched here.
            if (Global.Core.Reflection.ReflectionManager.ImplementsInterface(args.MementoType, typeof(IDataRow)))
            {
                memento = CreateDataRow(args);
            }
            else if (Global.Core.Reflection.ReflectionManager.ImplementsInterface(args.MementoType, typeof(IDataRowTemplate)))
            {
                memento = CreateDataRowTemplate(args);
            }
            else if (Global.Core.Reflection.ReflectionManager.ImplementsInterface(args.MementoType, typeof(IDataRowCollection)))
            {
                memento = CreateDataRowCollection(args);
            }
            else if (Global.Core.Reflection.ReflectionManager.ImplementsInterface(args.MementoType, typeof(ISelectionSet)))
            {
                memento = CreateSelectionSet(args);
            }
            else if (Global.Core.Reflection.ReflectionManager.ImplementsInterface(args.MementoType, typeof(IDataTable)))
            {
                memento = CreateDataTable(args);
            }

            // A null memento leaves any Result already set by another handler in place. A null
            // comes from no matching interface or from an uninitialized authorization manager.
            if (memento != null)
            {
                args.Result = memento;
            }
        }
        #endregion

        /// <summary>
        /// The args overloads rebuild from args.PropertySetRepresentation and
        /// args.MetaInformationLookUpTable. The overloads that take an object wrap that live object
        /// instead, and originators such as SelectionSet.CreateMemento call them.
        /// </summary>
        public static IDataRowTemplate CreateDataRowTemplate(ICreateMementoRequestEventArgs args)
        {
            if (!_authorizationManager.Initialized)
            {
                return null;
            }
            return new DataRowTemplateDump(args.PropertySetRepresentation, args.MetaInformationLookUpTable);
        }

        public static IDataRowCollection CreateDataRowCollection(ICreateMementoRequestEventArgs args)
        {
            if (!_authorizationManager.Initialized)
            {
                return null;
            }
            return new DataRowCollectionDump(args.PropertySetRepresentation, args.MetaInformationLookUpTable);
        }

        public static IMemento CreateDataRowCollection(IDataRowCollection toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
        {
            if (!_authorizationManager.Initialized)
            {
                return null;
            }
            return new DataRowCollectionDump(toDump, metaInformationLookUpTable);
        }

        public static IDataRow CreateDataRow(ICreateMementoRequestEventArgs args)
        {
            if (!_authorizationManager.Initialized)
            {
                return null;
            }
            return new DataRowDump(args.PropertySetRepresentation, args.MetaInformationLookUpTable);
        }

        public static IMemento CreateDataRow(IDataRow toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
        {
            if (!_authorizationManager.Initialized)
            {
                return null;
            }
            return new DataRowDump(toDump, metaInformationLookUpTable);
        }

        public static IDataTable CreateDataTable(ICreateMementoRequestEventArgs args)
        {
            if (!_authorizationManager.Initialized)
            {
                return null;
            }
            return new DataTableDump(args.PropertySetRepresentation, args.MetaInformationLookUpTable);
        }

        public static IMemento CreateDataTable(IDataTable toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
        {
            if (!_authorizationManager.Initialized)
            {
                return null;
            }
            return new DataTableDump(toDump, metaInformationLookUpTable);
        }

        public static ISelectionSet CreateSelectionSet(ICreateMementoRequestEventArgs args)
        {
            if (!_authorizationManager.Initialized)
            {
                return null;
            }
            return new SelectionSetDump(args.PropertySetRepresentation, args.MetaInformationLookUpTable);
        }

        public static IMemento CreateSelectionSet(ISelectionSet toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
        {
            if (!_authorizationManager.Initialized)
            {
                return null;
            }
            return new SelectionSetDump(toDump, metaInformationLookUpTable);
        }

        /// <summary>
        /// Only reachable by direct calls, because the request handler above never dispatches to
        /// it.
        /// </summary>
        public static IDatabaseManagementSystem CreateDatabaseManagementSystem(ICreateMementoRequestEventArgs args)
        {
            if (!_authorizationManager.Initialized)
            {
                return null;
            }
            return new DatabaseManagementSystemDump(args.PropertySetRepresentation, args.MetaInformationLookUpTable);
        }

        public static IMemento CreateDatabaseManagementSystem(IDatabaseManagementSystem toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
        {
            if (!_authorizationManager.Initialized)
            {
                return null;
            }
            return new DatabaseManagementSystemDump(toDump, metaInformationLookUpTable);
        }
    }
}
