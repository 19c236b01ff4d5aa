using System;
using System.Globalization;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Resources;


namespace GARDETOR.Common.Core.Data.Validation
{
	/// <summary>
	/// Diese Regel prüft, dass ein Text eine bestimmte Zeichenanzahl nicht überschreitet.
	/// </summary>
	public class ValidationRuleStringMaxLength : AValidationRule
	{

		#region Properties

		/// <summary>
		/// Maximale Zeichenlänge.
		/// </summary>
		[IncludeInMemento]
		public Int32 MaximumLength
		{
			// There is no range check, so a negative limit rejects every non-empty text.
			get;
		} // MaximumLength

		/// <summary>
		/// Leerzeichen am Rand vor der Prüfung entfernen.
		/// </summary>
		[IncludeInMemento]
		public Boolean TrimWhiteSpace
		{
			get;
		} // TrimWhiteSpace

		#endregion Properties

		#region Constructors

		/// <summary>
		/// Initialisiert eine neue <see cref="ValidationRuleStringMaxLength"/> Instanz.
		/// </summary>
		/// <param name="maximumLength">Die maximale Zeichenanzahl.</param>
		/// <param name="trimWhiteSpace">Trimmt vor Prüfung.</param>
		public ValidationRuleStringMaxLength(Int32 maximumLength, Boolean trimWhiteSpace)
		{
			this.MaximumLength = maximumLength;
			this.TrimWhiteSpace = trimWhiteSpace;
		}

		#endregion Constructors

		#region AValidationRule

		/// <summary>
		/// Prüft den gegebenen Wert auf String-MaxLength
		/// </summary>
		/// <param name="value">Wert zum Prüfen.</param>
		/// <param name="validationData">Zusätzliche Optionen bei der Prüfung.</param>
		/// <param name="cultureInfo">Ländereinstellungen beim Prüfen.</param>
		/// <returns>Derzeitiger <see cref="IValidationResult"/>.</returns>
		public override IValidationResult Validate(Object value, Object validationData, CultureInfo cultureInfo)
		{
			String stringToValidate = value as String;


			// Null, empty and non-string values always pass, so this rule never enforces presence.
			if (String.IsNullOrEmpty(stringToValidate))
			{
				return GetValidResult();
			} // if (String.IsNullOrEmpty(stringToValidate))

			// Trimming happens only when the flag is true, as the name says.
			// For example, with the flag true, "  ab  " is measured as 2 characters.
			if (this.TrimWhiteSpace)
			{
				stringToValidate = stringToValidate.Trim();
			} // if (this.TrimWhiteSpace)

			// The limit itself is allowed. With a maximum of 5, "abcde" passes and "abcdef" fails.
			if (stringToValidate.Length > this.MaximumLength)
			{
				// The message template receives the limit as argument 0.
				return GetInvalidResult(String.Format(ValidationRules.StringMaxLength, this.MaximumLength));
			} // if (stringToValidate.Length > this.MaximumLength)


			return GetValidResult();
		} // Validate

		/// <summary>
		/// Erstellt ein <see cref="IMemento"/>, welches den aktuellen Zustand dieses Objekts repräsentiert.
		/// </summary>
		/// <param name="metaInformationLookUpTable">MetaTabelle.</param>
		/// <returns>Neu erstelltes IMemento</returns>
		public override IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable)
		{
			return new ValidationRuleStringMaxLengthDump(this, metaInformationLookUpTable);
		} // CreateMemento(…)

		/// <summary>
		/// Methode wird noch nicht implementiert.
		/// </summary>
		/// <param name="memento">Ungültig.</param>
		/// <exception cref="NotImplementedException">Methode wird noch nicht implementiert.</exception>
		public override void SetMemento(IMemento memento)
		{
			throw new NotImplementedException();
		} // SetMemento(…)

		#endregion AValidationRule
	}
}
