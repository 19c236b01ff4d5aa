using System;
using System.Globalization;


namespace GARDETOR.Common.Core.Data.Ini
{
	/// <summary>
	/// Repräsentiert ein Ini-Dokument.
	/// </summary>
	internal class IniDocument : IniSection, IIniDocument
	{

		#region Constructors

		/// <summary>
		/// Initialisiert eine neue <see cref="IniDocument"/> Instanz.
		/// </summary>
		/// <param name="cultureInfo">Ländereinstellungen des Dokuments.</param>
		public IniDocument(CultureInfo cultureInfo)
			: base("", null, cultureInfo)
		{
		} // Constructor

		#endregion Constructors

		#region Methods

		/// <summary>
		/// Übernimmt den Inhalt eines anderen Ini-Dokuments.
		/// </summary>
		/// <param name="ini">Das zu übernehmende Dokument.</param>
		public void Update(IIniDocument ini)
		{
			((IIniSection)this).Update(ini);
		} // Update(…)

		/// <summary>
		/// Gibt das Dokument als Text zurück.
		/// </summary>
		/// <returns>Textdarstellung des Dokuments.</returns>
		public override String ToString()
		{
			String sectionText = base.ToString();
			// The first line of the section text is dropped and replaced by the "Ini:" header.
			// This throws if the base text contains no line break.
			return String.Format("Ini: {0}{1}{2}", this.Name, Environment.NewLine, sectionText.Substring(sectionText.IndexOf(Environment.NewLine)));
		} // ToString

		#endregion Methods
	}
}
