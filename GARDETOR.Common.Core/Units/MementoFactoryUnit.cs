/*
 * Builds mementos from length and angle units and rebuilds units from mementos. Each new instance
 * registers a handler for global memento creation requests, and the handler answers only requests
 * whose memento type implements IUnit. Dumping dispatches on the unit object's runtime interface,
 * while restoring dispatches on the originator type recorded in the meta-information table. Every
 * factory method returns null while the authorization manager is not initialized. A unit that is
 * neither linear nor angular throws NotSupportedException.
 */
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Licensing;

namespace GARDETOR.Common.Core.Units
{
    public class MementoFactoryUnit
    {
        /// <summary>
        /// Read once when the class is initialized, so every method checks the same manager.
        /// </summary>
        private static IAuthorizationManager _authorizationManager = GARDETOR.Global.Core.AuthorizationManagerDefault;

        public MementoFactoryUnit()
        {
            GARDETOR.Global.Core.Memento.AddCreateMementoRequestHandler(Memento_OnCreateMementoRequest, DelegateOrder.Default);
        }

        private void Memento_OnCreateMementoRequest(ICreateMementoRequestEventArgs args)
        {
            object result = null;

            if (GARDETOR.Global.Core.Reflection.ReflectionManager.ImplementsInterface(args.MementoType, typeof (IUnit)))
            {
                result = CreateUnit(args);
            }

            // A null result, as when authorization is not initialized, leaves args.Result as it
            // was.
            if (result != null)
            {
                args.Result = result;
            }
        }

        public static IMemento CreateUnit(IUnit toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
        {
            if (!_authorizationManager.Initialized)
            {
                return null;
            }
            if (toDump is ILinearUnit)
            {
                var unitDump = toDump as ILinearUnit;
                return CreateLinearUnit(unitDump, metaInformationLookUpTable);
            }
            if (toDump is IAngularUnit)
            {
                var unitDump = toDump as IAngularUnit;
                return CreateAngularUnit(unitDump, metaInformationLookUpTable);
            }
            throw (new System.NotSupportedException());
        }

        public static IUnit CreateUnit(ICreateMementoRequestEventArgs args)
        {
            if (!_authorizationManager.Initialized)
            {
                return null;
            }
            // The originator type comes from the table entry for this property set, not from
            // args.MementoType.
            var originatorType = args.MetaInformationLookUpTable[args.PropertySetRepresentation].Originator;

            if (GARDETOR.Global.Core.Reflection.ReflectionManager.ImplementsInterface(originatorType, typeof (ILinearUnit)))
            {
                return CreateLinearUnit(args);
            }
            if (GARDETOR.Global.Core.Reflection.ReflectionManager.ImplementsInterface(originatorType, typeof (IAngularUnit)))
            {
                return CreateAngularUnit(args);
            }
            throw (new System.NotSupportedException());
        }

        public static IMemento CreateLinearUnit(ILinearUnit toDump,
            IMementoMetaInformationLookUpTable metaInformationLookUpTable)
        {
            if (!_authorizationManager.Initialized)
            {
                return null;
            }
            // The same dump type serves as the memento here and, in the overload below, as the
            // rebuilt ILinearUnit.
            return new LinearUnitDump(toDump, metaInformationLookUpTable);
        }

        public static ILinearUnit CreateLinearUnit(ICreateMementoRequestEventArgs args)
        {
            if (!_authorizationManager.Initialized)
            {
                return null;
            }
            return new LinearUnitDump(args.PropertySetRepresentation, args.MetaInformationLookUpTable);
        }

        public static IMemento CreateAngularUnit(IAngularUnit toDump,
            IMementoMetaInformationLookUpTable metaInformationLookUpTable)
        {
            if (!_authorizationManager.Initialized)
            {
                return null;
            }
            // AngularUnitDump likewise serves both as memento and as the rebuilt IAngularUnit.
            return new AngularUnitDump(toDump, metaInformationLookUpTable);
        }

        public static IAngularUnit CreateAngularUnit(ICreateMementoRequestEventArgs args)
        {
            if (!_authorizationManager.Initialized)
            {
                return null;
            }
            return new AngularUnitDump(args.PropertySetRepresentation, args.MetaInformationLookUpTable);
        }
    }
}
