using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Resources;


namespace GARDETOR.Common.Core.Data.Validation
{
	/// <summary>
	/// Diese Regel prüft, dass der String aus einem bestimmten Wertebereich kommt.
	/// </summary>
	public class ValidationRuleValueList : AValidationRule, IValidationRuleValueList
	{

		#region Properties

		/// <summary>
		/// Gibt eine Liste mit zulässigen Wertenzurück.
		/// </summary>
		[IncludeInMemento]
		public IList ValidValues
		{
			get { return this._validValues; }			
		} // ValidValues

		#endregion Properties

		#region Constructors

		/// <summary>
		/// Erstellt eine neue <see cref="ValidationRuleValueList"/> Instanz.
		/// </summary>
		/// <param name="validValues">Liste der zulässigen Werten.</param>
		public ValidationRuleValueList(IEnumerable validValues)
		{
			// The values are copied at construction. A null source gives an empty list, so every
			// value fails.
			this._validValues = new List<Object>();
			if (validValues != null)
			{
				foreach (Object element in validValues)
				{
					this._validValues.Add(element);
				} // foreach (Object element in validValues)
			} // if (validValues != null)
		} // Constructor

		#endregion Constructors

		#region Members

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
			// There is no special case for null or empty input. Null is valid only if the list
			// contains null, and values are compared with Equals, without any conversion.
			if (this._validValues.Contains(value) == true)
			{
				return GetValidResult();
			} // if (this._validValues.Contains(value) == true)


			return GetInvalidResult(ValidationRules.ValueList);
		} // Validate

		/// <summary>
		/// Erstellt ein <see cref="IMemento"/>, welches den aktuellen Zustand dieses Objekts repräsentiert.
		/// </summary>
		/// <param name="metaInformationLookUpTable">MetaTabelle.</param>
		/// <returns>Neu erstelltes IMemento</returns>
		public override IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable)
		{
			return new ValidationRuleValueListDump(this, metaInformationLookUpTable);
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
