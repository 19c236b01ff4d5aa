using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Data.Validation;
using GARDETOR.Common.Core.Reflection;
using GARDETOR.Common.Database.MetaQuery;

namespace GARDETOR.Common.Database.Data.Validation
{
	/// <summary>
	/// Überprüft, ob eine <see cref="ICondition"/> gültig ist oder nicht.
	/// </summary>
    public class ValidationRuleCondition
        : AValidationRule,
		IValidationRuleCondition
    {
        #region Eigenschaften

		/// <summary>
		/// Only the condition is written to the memento.
		/// </summary>
		[IncludeInMemento()]
		public ICondition Condition { get; protected set; }

		#endregion //Eigenschaften

        #region Konstruktoren

		public ValidationRuleCondition(ICondition condition)
		{
			Condition = condition;
		}

        #endregion //Konstruktoren

        #region Methoden

        /// <summary>
        /// Testing a value against a meta query condition needs an in-memory evaluation of the
        /// condition, which the data tables do not offer either (Find(ICondition)).
        /// </summary>
        public override IValidationResult Validate(object value, object validationData, System.Globalization.CultureInfo cultureInfo)
        {
            throw new System.NotImplementedException();
        }

        #region IMemento

        /// <summary>
        /// The dump is built from this instance and the lookup table; the dump class implements the
        /// same interface so it can be read back as a condition rule.
        /// </summary>
        public override IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable)
        {
	        return new ValidationRuleConditionDump(this, metaInformationLookUpTable);
        }

        /// <summary>
        /// Restoring goes through MementoFactoryValidation.CreateValidationRuleConditionOriginator,
        /// which builds a new instance.
        /// </summary>
        public override void SetMemento(IMemento memento)
        {
            throw new System.NotSupportedException();
        }

        #endregion //IMemento

        #endregion //Methoden
    }

    internal class ValidationRuleConditionDump
        : AValidationRuleDump,
        IValidationRuleCondition
    {
        #region Eigenschaften

        public ICondition Condition { get; set; }

        #endregion //Eigenschaften

        #region Konstruktoren

        public ValidationRuleConditionDump(object toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable) : base(toDump, metaInformationLookUpTable) { }

        public ValidationRuleConditionDump(IPropertySet mementoPropertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable) : base(mementoPropertySetRepresentation, metaInformationLookUpTable) { }

        #endregion //Konstruktoren
    }
}
