using System;
using System.Globalization;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Resources;


namespace GARDETOR.Common.Core.Data.Validation
{
	/// <summary>
	/// Diese Regel prüft, dass ein Text irgendwelche Zeichen enthält.
	/// </summary>
	public class ValidationRuleStringMandatory : AValidationRule
	{

		#region Properties

		/// <summary>
		/// Darf nur aus Leerzeichen bestehen.
		/// </summary>
		[IncludeInMemento]
		public bool TreatWhiteSpaceAsValidCharacters
		{
			get;
		}

		#endregion Properties

		#region Member

		private IValidationRule _mandatoryRule;

		#endregion Member

		#region Constructors

		/// <summary>
		/// Initialisiert eine neue <see cref="ValidationRuleStringMandatory"/> Instanz.
		/// </summary>
		/// <param name="treatWhiteSpaceAsValidCharacters">Leerzeichen sollen bei der Prüfung mit einbezogen werden.</param>
		public ValidationRuleStringMandatory(bool treatWhiteSpaceAsValidCharacters)
		{
			this.TreatWhiteSpaceAsValidCharacters = treatWhiteSpaceAsValidCharacters;
			// The inner rule gets the negated flag, so its whitespace handling is the opposite of
			// this property's value.
			this._mandatoryRule = new ValidationRuleMandatory(!this.TreatWhiteSpaceAsValidCharacters);
		} // Constructor

		#endregion Constructors

		#region AValidationRule

		/// <summary>
		/// Prüft den gegebenen Wert auf String-Mandatory
		/// </summary>
		/// <param name="value">Wert zum Prüfen.</param>
		/// <param name="validationData">Zusätzliche Optionen bei der Prüfung.</param>
		/// <param name="cultureInfo">Ländereinstellungen beim Prüfen.</param>
		/// <returns>Derzeitiger <see cref="IValidationResult"/>.</returns>
		public override IValidationResult Validate(Object value, Object validationData, CultureInfo cultureInfo)
		{
			// A non-string value becomes null here, so the whitespace branch below rejects every
			// non-string value.
			String stringToValidate = value as String;


			// With whitespace counted as content, the check is delegated to the general mandatory
			// rule, built with the inverse flag in the constructor.
			if (this.TreatWhiteSpaceAsValidCharacters)
			{
				var resultMandatory = this._mandatoryRule.Validate(value, validationData, cultureInfo);

				if (!resultMandatory.IsValid)
				{
					return resultMandatory;
				} // if (!resultMandatory.IsValid)
			} // if (this.TreatWhiteSpaceAsValidCharacters)
			else
			{
				// Null, empty and whitespace-only text all fail here, for example "   ".
				if (String.IsNullOrWhiteSpace(stringToValidate))
				{
					return GetInvalidResult(ValidationRules.StringMandatory);
				} // if (String.IsNullOrWhiteSpace(stringToValidate))
			} // if (this.TreatWhiteSpaceAsValidCharacters == false)


			// Reached only when no branch above returned an invalid result.
			return GetValidResult();
		} // Validate

		/// <summary>
		/// Erstellt ein <see cref="IMemento"/>, welches den aktuellen Zustand dieses Objekts repräsentiert.
		/// </summary>
		/// <param name="metaInformationLookUpTable">MetaTabelle.</param>
		/// <returns>Neu erstelltes IMemento</returns>
		public override IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable)
		{
			// The memento wraps this instance, and the lookup table is passed on to the dump's
			// base constructor.
			return new ValidationRuleStringMandatoryDump(this, metaInformationLookUpTable);
		} // CreateMemento(…)

		/// <summary>
		/// Methode wird noch nicht implementiert.
		/// </summary>
		/// <param name="memento">Ungültig.</param>
		/// <exception cref="NotImplementedException">Methode wird noch nicht implementiert.</exception>
		public override void SetMemento(IMemento memento)
		{
			// A memento made by this rule cannot be loaded back into it, because this method
			// always throws.
			throw new NotImplementedException();
		} // SetMemento(…)

		#endregion AValidationRule
	}
}
