using System;
using System.Globalization;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Conversion;
using GARDETOR.Common.Core.Resources;
using Exception = System.Exception;


namespace GARDETOR.Common.Core.Data.Validation
{
	/// <summary>
	/// Diese Regel prüft, dass ein Wert in einem gewissen Wertebereich liegt.
	/// </summary>
	/// <typeparam name="T">Typ des Wertebereichs.</typeparam>
	public class ValidationRuleValueRange<T> : AValidationRule, IValidationRuleValueRange<T>
		where T : IComparable
	{

		#region Properties

		/// <summary>
		/// Gibt an ob auch <see langword="null"/> erlaubt ist.
		/// </summary>
		[IncludeInMemento]
		public Boolean AllowNull
		{
			get;
			private set;
		} // AllowNull

		/// <summary>
		/// Gibt die maximale Größe an.
		/// </summary>
		[IncludeInMemento]
		public T MaxValue
		{
			get;
			private set;
		} // MaxValue

		/// <summary>
		/// Gibt die maximale Größe an.
		/// </summary>
		Object IValidationRuleValueRange.MaxValue
		{
			get { return this.MaxValue;}
		} // IValidationRuleValueRange.MaxValue

		/// <summary>
		/// Gibt die minimale Größe an.
		/// </summary>
		[IncludeInMemento]
		public T MinValue
		{
			get;
			private set;
		} // MinValue

		/// <summary>
		/// Gibt die minimale Größe an.
		/// </summary>
		Object IValidationRuleValueRange.MinValue
		{
			get { return this.MinValue; }
		} // IValidationRuleValueRange.MinValue

		#endregion Properties

		#region Constructors

		/// <summary>
		/// Erstellt eine neue <see cref="ValidationRuleValueRange{T}"/> Instanz.
		/// </summary>
		/// <param name="allowNull">Darf leer sein.</param>
		/// <param name="minValue">Der Mindestwert.</param>
		/// <param name="maxValue">Der Maximalwert.</param>
		public ValidationRuleValueRange(Boolean allowNull, T minValue, T maxValue)
		{
			this.AllowNull = allowNull;
			this.MaxValue = maxValue;
			this.MinValue = minValue;
		} // Constructor

		#endregion Constructors

		#region AValidationRule

		/// <summary>
		/// Prüft den gegebenen Wert auf den Wertebereich.
		/// </summary>
		/// <param name="value">Wert zum Prüfen.</param>
		/// <param name="validationData">Zusätzliche Optionen bei der Prüfung.</param>
		/// <param name="cultureInfo">Ländereinstellungen beim Prüfen.</param>
		/// <returns>Derzeitiger <see cref="IValidationResult"/>.</returns>
		public override IValidationResult Validate(Object value, Object validationData, CultureInfo cultureInfo)
		{
			IComparable minValue = this.MinValue;
			IComparable maxValue = this.MaxValue;


			// With AllowNull set, null is valid without conversion or comparison.
			if ((value == null) && (this.AllowNull == true))
			{
				return GetValidResult();
			} // if ((value == null) && (this.AllowNull == true))

			Boolean valueInRange = false;
			try
			{
				// The value is converted to T first, so strings are parsed using the given
				// culture.
				Object valueConverted = TypeConversionHelper.ObjectToType<T>(value, cultureInfo);

				// Both bounds are inclusive. With 1 to 10, the values 1 and 10 pass and 11 fails.
				valueInRange = ((minValue.CompareTo(valueConverted) <= 0) && (maxValue.CompareTo(valueConverted) >= 0));
			}
			catch (Exception ex)
			{
				// Conversion or comparison errors are logged and lead to the invalid result below.
				Global.Core.BasicFrameDefault.EH.LogException(ex);
			} // try-catch

			if (valueInRange == true)
			{
				return GetValidResult();
			} // if (valueInRange == true)


			return GetInvalidResult(String.Format(ValidationRules.ValueRange, this.MinValue, this.MaxValue));
		} // Validate

		/// <summary>
		/// Erstellt ein <see cref="IMemento"/>, welches den aktuellen Zustand dieses Objekts repräsentiert.
		/// </summary>
		/// <param name="metaInformationLookUpTable">MetaTabelle.</param>
		/// <returns>Neu erstelltes IMemento</returns>
		public override IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable)
		{
			return new ValidationRuleValueRangeDump<T>(this, metaInformationLookUpTable);
		} // CreateMemento(…)

		/// <summary>
		/// Lädt den Status aus einem übergebenen Memento.
		/// </summary>
		/// <param name="memento">Memento, welches geladen werden soll.</param>
		/// <exception cref="ArgumentException"><paramref name="memento"/> ist <see langword="null"/> oder kann vom bestehenden Originator nicht verarbeitet werden.</exception>
		public override void SetMemento(IMemento memento)
		{
			// Any IValidationRuleValueRange is accepted, including dumps of other rules.
			IValidationRuleValueRange valueRangeMemento = memento as IValidationRuleValueRange;

			if(valueRangeMemento == null)
			{
				throw new ArgumentException("Memento kein IValidationRuleValueRange");
			} // if(valueRangeMemento == null)

			this.AllowNull = valueRangeMemento.AllowNull;
			// This cast throws InvalidCastException when the memento's bounds are of another type
			// than T.
			this.MaxValue = (T)valueRangeMemento.MaxValue;
			this.MinValue = (T)valueRangeMemento.MinValue;
		} // SetMemento(…)

		#endregion AValidationRule
	}
}
