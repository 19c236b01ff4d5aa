using System;
using System.Collections.Generic;
using System.Globalization;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Resources;
using GARDETOR.Common.Core;


namespace GARDETOR.Common.Core.Data.Validation
{
	/// <summary>
	/// Diese Regel prüft, dass ein Text keine Sonderzeichen enthält.
	/// </summary>
	public class ValidationRuleStringNoSpecialCharacters : AValidationRule
	{

		#region Properties

		/// <summary>
		/// Zeichen die verwendet werden dürfen.
		/// </summary>
		[IncludeInMemento]
		public IList<Char> AllowedChars
		{
			// This list is mutable through its interface after construction and is read on every
			// validation.
			get;
		} // AllowedChars

		/// <summary>
		/// Leerzeichen sollen als Spezielzeichen interpretiert werden.
		/// </summary>
		[IncludeInMemento]
		public Boolean TreatWhiteSpaceAsSpecialCharacter
		{
			get;
		} // TreatWhiteSpaceAsSpecialCharacter

		/// <summary>
		/// Leerzeichen am Anfang und Ende entfernen.
		/// </summary>
		[IncludeInMemento]
		public Boolean TrimWhiteSpace
		{
			get;
		} // TrimWhiteSpace

		#endregion Properties

		#region Constructors

		/// <summary>
		/// Initialisiert eine neue <see cref="ValidationRuleStringNoSpecialCharacters"/> Instanz.
		/// </summary>
		/// <param name="allowedChars">Liste erlaubter Zeichen, sonst leerlassen.</param>
		/// <param name="treatWhiteSpaceAsSpecialCharacter"><see langword="true"/> um Leerzeichen als Spezielzeichen zu interpretieren.</param>
		/// <param name="trimWhiteSpace"><see langword="true"/> um zu Spaces am Anfang und Ende zu entfernen.</param>
		public ValidationRuleStringNoSpecialCharacters(IEnumerable<Char> allowedChars, Boolean treatWhiteSpaceAsSpecialCharacter, Boolean trimWhiteSpace)
		{
			if (allowedChars != null)
			{
				// The characters are copied, so later changes to the caller's sequence have no
				// effect. Null yields an empty list.
				this.AllowedChars = new List<Char>(allowedChars);
			} // if (allowedChars != null)
			else
			{
				this.AllowedChars = new List<Char>();
			} // if (allowedChars == null)
			this.TreatWhiteSpaceAsSpecialCharacter = treatWhiteSpaceAsSpecialCharacter;
			this.TrimWhiteSpace = trimWhiteSpace;
		} // Constructor

		#endregion Constructors

		#region AValidationRule

		/// <summary>
		/// Prüft ob der Text keine sonderzeichen enthält.
		/// </summary>
		/// <param name="value">Wert zum Prüfen.</param>
		/// <param name="validationData">Zusätzliche Optionen bei der Prüfung.</param>
		/// <param name="cultureInfo">Ländereinstellungen beim Prüfen.</param>
		/// <returns>Derzeitiger <see cref="IValidationResult"/>.</returns>
		public override IValidationResult Validate(Object value, Object validationData, CultureInfo cultureInfo)
		{
			String stringToValidate = value as String;


			// Null, empty and non-string values pass.
			if (String.IsNullOrEmpty(stringToValidate))
			{
				return GetValidResult();
			} // if (String.IsNullOrEmpty(stringToValidate))

			if (this.TrimWhiteSpace)
			{
				// Trimming removes leading and trailing whitespace before the scan, so only inner
				// whitespace is still subject to the whitespace flag.
				stringToValidate = stringToValidate.Trim();
			} // if (this.TrimWhiteSpace)

			// The scan stops at the first offending character.
			foreach (Char c in stringToValidate)
			{
				// Letters and digits in any script always pass, as do listed characters.
				if ((Char.IsDigit(c) == false) && (Char.IsLetter(c) == false) && (this.AllowedChars.Contains(c) == false))
				{
					// Whitespace is rejected only when the flag is set; otherwise it is skipped.
					if ((this.TreatWhiteSpaceAsSpecialCharacter == true) || (Char.IsWhiteSpace(c) == false))
					{
						// When allowed characters exist, the message lists them. Otherwise the
						// generic message is used.
						if (this.AllowedChars.Count > 0)
						{
							return GetInvalidResult(String.Format(ValidationRules.StringNoSpecialCharactersAllowedList, ListHelper.ListToString(this.AllowedChars, ", ", "", "", "'", "'", "<null>", false, false, Global.Core.Print.Format.General)));
						} // if (this.AllowedChars.Count > 0)
						return GetInvalidResult(ValidationRules.StringNoSpecialCharacters);
					} // if ((this.TreatWhiteSpaceAsSpecialCharacter == true) || (Char.IsWhiteSpace(c) == false))
				} // if ((Char.IsDigit(c) == false) && (Char.IsLetter(c) == false) && (this.AllowedChars.Contains(c) == false))
			} // foreach (Char c in stringToValidate)


			return GetValidResult();
		} // Validate

		/// <summary>
		/// Erstellt ein <see cref="IMemento"/>, welches den aktuellen Zustand dieses Objekts repräsentiert.
		/// </summary>
		/// <param name="metaInformationLookUpTable">MetaTabelle.</param>
		/// <returns>Neu erstelltes IMemento</returns>
		public override IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable)
		{
			return new ValidationRuleStringNoSpecialCharactersDump(this, metaInformationLookUpTable);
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
