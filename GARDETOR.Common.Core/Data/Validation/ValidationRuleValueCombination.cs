using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Resources;


namespace GARDETOR.Common.Core.Data.Validation
{
	/// <summary>
	/// Diese Regel prüft, dass der String aus einem bestimmten Wertebereich kommt und ggf. die Abfolge dessen überprüft.
	/// </summary>
	public class ValidationRuleValueCombination : AValidationRule, IValidationRuleValueCombination
	{

		#region Properties

		/// <summary>
		/// Gibt an, ob die Kombination in der korrekten Reihenfolge sein muss.
		/// </summary>
		[IncludeInMemento]
		public Boolean CheckOrder
		{
			get;
		} // CheckOrder

		/// <summary>
		/// Gibt eine Liste mit zulässigen Wertenzurück.
		/// </summary>
		[IncludeInMemento]
		public IList ValidValues
		{
			get {return this._validValues;}
		} // ValidValues

		/// <summary>
		/// Gibt das Trennzeichen der einzelnen Elemente im Wert an.
		/// </summary>
		[IncludeInMemento]
		public String Separator
		{
			get;
		} // Separator

		#endregion Properties

		#region Constructors

		/// <summary>
		/// Erstellt eine neue <see cref="ValidationRuleValueCombination"/> Instanz.
		/// </summary>
		/// <param name="validValueCombinationList">Liste der zulässigen Werten.</param>
		/// <param name="separator">Das Trennzeichen der einzelnen Elemente im Wert.</param>
		/// <param name="checkOrder">Gibt an, ob die Kombination in der korrekten Reihenfolge sein muss.</param>
		public ValidationRuleValueCombination(IEnumerable validValueCombinationList, String separator, Boolean checkOrder)
		{
			this.CheckOrder = checkOrder;
			// A null separator is handed to Split unchanged.
			this.Separator = separator;

			this._validValues = new List<Object>();
			if (validValueCombinationList != null)
			{
				foreach (Object element in validValueCombinationList)
				{
					this._validValues.Add(element);
				} // foreach (Object element in validValueCombinationList)
			} // if (validValueCombinationList != null)
		} // Constructor

		#endregion Constructors

		#region Members

		/// <summary>
		/// This is a copy of the constructor sequence. Null gives an empty list, which rejects
		/// every non-empty text.
		/// </summary>
		private List<Object>	_validValues;

		#endregion Members

		#region AValidationRule

		/// <summary>
		/// Prüft den gegebenen Wert zum einem Wertebereich.
		/// </summary>
		/// <param name="value">Wert zum Prüfen.</param>
		/// <param name="validationData">Zusätzliche Optionen bei der Prüfung.</param>
		/// <param name="cultureInfo">Ländereinstellungen beim Prüfen.</param>
		/// <returns>Derzeitiger <see cref="IValidationResult"/>.</returns>
		public override IValidationResult Validate(Object value, Object validationData, CultureInfo cultureInfo)
		{
			String valueString = value as String;

			// Null, empty and non-string values pass.
			if ((value == null) || (String.IsNullOrEmpty(valueString)))
			{
				return GetValidResult();
			} // if ((value == null) || (String.IsNullOrEmpty(valueString)))
			
			Boolean isValid = true;
			// StringSplitOptions.None keeps empty parts. For example, "a,,b" yields an empty
			// element that must itself be a valid value.
			List<String> listOfStringToCheck = new List<String>(valueString.Split(new String[] { this.Separator }, StringSplitOptions.None));

			Int32 lastValidValueIndex = -1;
			Int32 currentValidValueIndex = -1;
			foreach (String s in listOfStringToCheck)
			{
				// Membership uses Object equality, so only string entries in the list can ever
				// match.
				isValid = this._validValues.Contains(s);
				if (isValid == false)
				{
					break;
				} // if (isValid == false)
				else 
				{
					if (this.CheckOrder == true)
					{
						// IndexOf returns the first occurrence, so duplicates in the list count at
						// their first position.
						currentValidValueIndex = this._validValues.IndexOf(s);
						// The order must be strictly increasing, so a repeated part fails. With a
						// list of a, b, c: "a,c" passes, while "c,a" and "a,a" fail.
						isValid = (currentValidValueIndex > lastValidValueIndex);
						
						if (isValid == false)
						{
							break;
						} // if (isValid == false)

						lastValidValueIndex = currentValidValueIndex;
					} // if (this.CheckOrder == true)
				} // if (isValid == true)
			} // foreach (String s in listOfStringToCheck) 

			if (isValid == true)
			{
				return GetValidResult();
			} // if (isValid == true)


			return GetInvalidResult(ValidationRules.ValueList);
		} // Validate

		/// <summary>
		/// Erstellt ein <see cref="IMemento"/>, welches den aktuellen Zustand dieses Objekts repräsentiert.
		/// </summary>
		/// <param name="metaInformationLookUpTable">MetaTabelle.</param>
		/// <returns>Neu erstelltes IMemento</returns>
		public override IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable)
		{
			return new ValidationRuleValueCombinationDump(this, metaInformationLookUpTable);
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
