using System;
using System.Globalization;
using GARDETOR.Common.Core.Data;


namespace GARDETOR.Common.Core.Data.Ini
{
	/// <summary>
	/// Repräsentiert einen Eintrag in einem Ini-Dokument.
	/// </summary>
	internal class IniEntry : Property<String>, IIniEntry, ICultureSpecific
	{

		#region Members

		private CultureInfo _cultureInfo;

		#endregion Members

		#region Properties

		/// <summary>
		/// Gibt die Ländereinstellungen des Eintrags zurück.
		/// </summary>
		public CultureInfo CultureInformation
		{
			get { return this._cultureInfo; }
		} // CultureInformation

		#endregion Properties

		#region Constructors

		/// <summary>
		/// Initialisiert eine neue <see cref="IniEntry"/> Instanz.
		/// </summary>
		/// <param name="name">Name des Eintrags.</param>
		/// <param name="value">Wert des Eintrags.</param>
		/// <param name="cultureInfo">Ländereinstellungen des Eintrags.</param>
		public IniEntry(String name, String value, CultureInfo cultureInfo)
			: base(name, value)
		{
			this._cultureInfo = cultureInfo;
		} // Constructor

		/// <summary>
		/// Initialisiert eine neue <see cref="IniEntry"/> Instanz.
		/// </summary>
		/// <param name="name">Name des Eintrags.</param>
		/// <param name="value">Wert des Eintrags.</param>
		/// <param name="description">Beschreibung des Eintrags.</param>
		/// <param name="cultureInfo">Ländereinstellungen des Eintrags.</param>
		public IniEntry(String name, String value, String description, CultureInfo cultureInfo)
			: base(name, value)
		{
			this.Description = description;
			this._cultureInfo = cultureInfo;
		} // Constructor

		/// <summary>
		/// Initialisiert eine neue <see cref="IniEntry"/> Instanz als Kopie eines anderen Eintrags.
		/// </summary>
		/// <param name="iniEntryToCopy">Der zu kopierende Eintrag.</param>
		public IniEntry(IIniEntry iniEntryToCopy)
			: base(iniEntryToCopy)
		{
			this._cultureInfo = iniEntryToCopy.CultureInformation;
		} // Constructor

		#endregion Constructors

		#region Property

		/// <summary>
		/// Übernimmt die Werte eines anderen Eintrags.
		/// </summary>
		/// <param name="property">Der zu übernehmende Eintrag.</param>
		/// <exception cref="NotSupportedException"><paramref name="property"/> ist kein <see cref="ICultureSpecific"/>.</exception>
		public override void Update(IProperty property)
		{
			ICultureSpecific cultureSpecific = property as ICultureSpecific;
			if (cultureSpecific == null)
			{
				// A plain property would have no culture to take over, so it is rejected.
				throw new NotSupportedException("IniEntry kann nur mit ICultureSpecific geupdated werden, nicht mit normalem IProperty oder dergleichen.");
			} // if (cultureSpecific == null)

			// The culture is taken over before the base values are updated, after the type check
			// has passed.
			this._cultureInfo = cultureSpecific.CultureInformation;
			base.Update(property);
		} // Update(…)

		#endregion Property
	}
}
