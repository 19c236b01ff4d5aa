using System;
using System.Globalization;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Conversion;
using GARDETOR.Common.Core.Reflection;
using GARDETOR.Common.Core.Resources;


namespace GARDETOR.Common.Core.Data.Validation
{
	/// <summary>
	/// Diese Regel prüft, dass ein Wert in einem angegebenen Datentyp angegeben werden kann.
	/// </summary>
	public class ValidationRuleType : AValidationRule
	{

		#region Properties

		/// <summary>
		/// Gibt den verlangten Wertetyp zurück.
		/// </summary>
		[IncludeInMemento]
		public Type ValueType
		{
			get;
		} // ValueType

		#endregion Properties

		#region Constructors

		/// <summary>
		/// Initialisiert eine neue ValidationRuleType Instanz.
		/// </summary>
		/// <param name="valueType">Der verlangte Wertetyp.</param>
		public ValidationRuleType(Type valueType)
		{
			this.ValueType = valueType;
			// The type code is worked out once here and used for string parsing in Validate.
			this._typeCode = Global.Core.Reflection.ReflectionManager.GetTypeCode(valueType);
		} // Constructor

		#endregion Constructors

		#region AValidationRule

		/// <summary>
		/// Prüft den gegebenen Wert auf Type.
		/// </summary>
		/// <param name="value">Wert zum Prüfen.</param>
		/// <param name="validationData">Zusätzliche Optionen bei der Prüfung.</param>
		/// <param name="cultureInfo">Ländereinstellungen beim Prüfen.</param>
		/// <returns>Derzeitiger <see cref="IValidationResult"/>.</returns>
		public override IValidationResult Validate(Object value, Object validationData, CultureInfo cultureInfo)
		{
			// Null or empty input is accepted, so this rule says nothing about presence.
			if (IsValueNullOrStringAndEmpty(value, true) == true)
			{
				return GetValidResult();
			}


			String stringToValidate = value as String;
			Object valueParsed = null;
			try
			{
				if (stringToValidate != null)
				{
					// The result of the string parse is overwritten by the conversion below, so
					// only that conversion decides the outcome.
					ParseHelper.TryParseToSpecificType(stringToValidate, this._typeCode, cultureInfo, out valueParsed);
				} // if (stringToValidate != null)

				// Any exception from either step is swallowed. It leaves the result null, which
				// marks the value invalid.
				valueParsed = TypeConversionHelper.ObjectToType(value, this.ValueType, cultureInfo);
			}
			catch
			{
			} // try-catch


			// A conversion that legitimately yields null is also reported as a type error.
			if (valueParsed == null)
			{
				return GetInvalidResult(String.Format(ValidationRules.Type, this.ValueType.Name));
			} // if (valueParsed == null)


			return GetValidResult();
		} // Validate

		/// <summary>
		/// Erstellt ein <see cref="IMemento"/>, welches den aktuellen Zustand dieses Objekts repräsentiert.
		/// </summary>
		/// <param name="metaInformationLookUpTable">MetaTabelle.</param>
		/// <returns>Neu erstelltes IMemento</returns>
		public override IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable)
		{
			return new ValidationRuleTypeDump(this, metaInformationLookUpTable);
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

		#region Members

		/// <summary>
		/// This default is replaced in the constructor.
		/// </summary>
		private TypeCodeGI  _typeCode = TypeCodeGI.Object;

		#endregion Members
	}
}
