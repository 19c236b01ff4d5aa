using System;

using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Licensing;
using GARDETOR.Common.Database.MetaQuery;
using GARDETOR.Common.Database.Schema;

namespace GARDETOR.Common.Database.Data.Validation
{
    /// <summary>
    /// MementoFactory implementation
    /// </summary>
    public class MementoFactoryValidation
    {
        /// <summary>
        /// Every factory method returns null while this manager is not initialized.
        /// </summary>
        private static IAuthorizationManager _authorizationManager = GARDETOR.Global.Core.AuthorizationManagerDefault;

        #region construction

        /// <summary>
        /// Constructor
        /// </summary>
        public MementoFactoryValidation()
        {
            // Creating an instance registers both memento and originator handlers with the global
            // memento service.
            GARDETOR.Global.Core.Memento.AddCreateMementoRequestHandler(new CreateMementoRequest(Memento_OnCreateMementoRequest), DelegateOrder.Default);
            GARDETOR.Global.Core.Memento.AddCreateOriginatorRequestHandler(new CreateOriginatorRequest(Memento_OnCreateOriginatorRequest), DelegateOrder.Default);
        }
        #endregion //construction

        #region Private methods

        /// <summary>
        /// This method handles a create originator request.
        /// </summary>
        /// <param name="args">The originator request arguments.</param>
        private void Memento_OnCreateOriginatorRequest(ICreateOriginatorRequestEventArgs args)
        {
            IMementoOriginator originator = null;

            // Condition rules are matched by interface, while column schema properties are matched
            // by exact type, so subclasses of that type are not handled here.
            if (Global.Core.Reflection.ReflectionManager.ImplementsInterface(args.OriginatorType, typeof(IValidationRuleCondition)))
                originator = CreateValidationRuleConditionOriginator(args.Memento);
            else if (args.OriginatorType.Equals(typeof(ValidationRuleColumnSchemaProperties)))
                originator = CreateValidationRuleColumnSchemaOriginator(args.Memento);

            if (originator != null)
                args.Result = originator;
        }

        /// <summary>
        ///    This method handles a create memento request.
        /// </summary>
        /// <param name="args">The momento request arguments.</param>
        private void Memento_OnCreateMementoRequest(ICreateMementoRequestEventArgs args)
        {
            object value = null;

            // Condition dumps are matched by interface and column schema dumps by exact type. The
            // result is assigned only when it is non-null.
            if (Global.Core.Reflection.ReflectionManager.ImplementsInterface(args.MementoType, typeof(IValidationRuleCondition)))
            value = CreateValidationRuleCondition(args);
           
            else if (args.MementoType.Equals(typeof(ValidationRuleColumnSchemaDump)))
                value = CreateValidationRuleColumnSchema(args);

            if (value != null)
                args.Result = value;
        }
        #endregion //Private methods

        #region Factory methods

        /// <summary>
        /// Creates a ValidationRuleCondition originator.
        /// </summary>
        /// <param name="memento">The memento to set from.</param>
        /// <returns>Returns the created originator.</returns>
        public static IMementoOriginator CreateValidationRuleConditionOriginator(IMemento memento)
        {
            if (!_authorizationManager.Initialized) return null;

            // The memento is cast with as, then dereferenced right away; the nested condition
            // memento is converted back into an ICondition.
            IValidationRuleCondition toDump = memento as IValidationRuleCondition;
            return new ValidationRuleCondition(GARDETOR.Global.Core.Memento.MementoManager.ConvertToOriginator(toDump.Condition) as ICondition);
        }

        /// <summary>
        /// Creates a ValidationRuleConditionDump memento.
        /// </summary>
        /// <param name="args">The arguments for the create memento request.</param>
        /// <returns>Returns the created memento.</returns>
        public static IMemento CreateValidationRuleCondition(ICreateMementoRequestEventArgs args)
        {
            if (!_authorizationManager.Initialized) return null;

            return new ValidationRuleConditionDump(args.PropertySetRepresentation, args.MetaInformationLookUpTable);
        }

        /// <summary>
        /// Creates a ValidationRuleColumnSchemaProperties originator.
        /// </summary>
        /// <param name="memento">The memento to set from.</param>
        /// <returns>Returns the created originator.</returns>
        public static IMementoOriginator CreateValidationRuleColumnSchemaOriginator(IMemento memento)
        {
            if (!_authorizationManager.Initialized) return null;

            ValidationRuleColumnSchemaDump stateCastMemento = memento as ValidationRuleColumnSchemaDump;
            // The nested column schema memento is converted back into a column schema and wrapped
            // in new properties.
            return new ValidationRuleColumnSchemaProperties(GARDETOR.Global.Core.Memento.MementoManager.ConvertToOriginator(stateCastMemento.ColumnSchema) as IColumnSchema);
        }

        /// <summary>
        /// Creates a ValidationRuleColumnSchemaDump memento.
        /// </summary>
        /// <param name="args">The arguments for the create memento request.</param>
        /// <returns>Returns the created memento.</returns>
        public static IMemento CreateValidationRuleColumnSchema(ICreateMementoRequestEventArgs args)
        {
            if (!_authorizationManager.Initialized) return null;

            return new ValidationRuleColumnSchemaDump(args.PropertySetRepresentation, args.MetaInformationLookUpTable);
        }
        #endregion //Factory methods
    }
}
