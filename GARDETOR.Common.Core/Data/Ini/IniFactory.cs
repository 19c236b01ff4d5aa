using System;
using System.Globalization;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Licensing;


namespace GARDETOR.Common.Core.Data.Ini
{
	/// <summary>
	/// Erzeugt Ini-Dokumente, -Abschnitte, -Einträge und -Serialisierer.
	/// </summary>
	internal class IniFactory : IIniFactory
	{

		#region Members

		/// <summary>
		/// The default authorization manager is captured when the factory is created.
		/// </summary>
		private IAuthorizationManager _authorizationManager = GARDETOR.Global.Core.AuthorizationManagerDefault;

		#endregion Members

		#region Properties

		/// <summary>
		/// Gibt die Ländereinstellungen der Factory zurück.
		/// </summary>
		public CultureInfo CultureInformation
		{
			get;
		} // CultureInformation

		#endregion Properties

		#region Constructors

		/// <summary>
		/// Initialisiert eine neue <see cref="IniFactory"/> Instanz.
		/// </summary>
		/// <param name="cultureInfo">Ländereinstellungen der Factory.</param>
		public IniFactory(CultureInfo cultureInfo)
		{
			this.CultureInformation = cultureInfo;
		} // Constructor

		#endregion Constructors

		#region IIniFactory

		/// <summary>
		/// Erzeugt ein neues, leeres Ini-Dokument.
		/// </summary>
		/// <returns>Das neue Dokument oder <see langword="null"/>, wenn nicht autorisiert.</returns>
		public IIniDocument CreateIniDocument()
		{
			// Every factory method returns null, or does nothing, until authorization is
			// initialized, so callers must handle null.
			if (!this._authorizationManager.Initialized)
			{
				return null;
			} // if (!this._authorizationManager.Initialized)
			return new IniDocument(this.CultureInformation);
		} // CreateIniDocument

		/// <summary>
		/// Erzeugt eine Kopie eines Ini-Dokuments.
		/// </summary>
		/// <param name="iniToCopy">Das zu kopierende Dokument.</param>
		/// <returns>Das neue Dokument oder <see langword="null"/>, wenn nicht autorisiert.</returns>
		public IIniDocument CreateIniDocument(IIniDocument iniToCopy)
		{
			if (!this._authorizationManager.Initialized)
			{
				return null;
			} // if (!this._authorizationManager.Initialized)
			IniDocument iniDocument = new IniDocument(this.CultureInformation);
			((IIniDocument)iniDocument).Update(iniToCopy);
			return iniDocument;
		} // CreateIniDocument(…)

		/// <summary>
		/// Erzeugt einen neuen Ini-Eintrag.
		/// </summary>
		/// <param name="name">Name des Eintrags.</param>
		/// <param name="value">Wert des Eintrags.</param>
		/// <param name="description">Beschreibung des Eintrags.</param>
		/// <returns>Der neue Eintrag oder <see langword="null"/>, wenn nicht autorisiert.</returns>
		public IIniEntry CreateIniEntry(String name, String value, String description)
		{
			if (!this._authorizationManager.Initialized)
			{
				return null;
			} // if (!this._authorizationManager.Initialized)
			return new IniEntry(name, value, description, this.CultureInformation);
		} // CreateIniEntry(…)

		/// <summary>
		/// Erzeugt eine Kopie eines Ini-Eintrags.
		/// </summary>
		/// <param name="entryToCopy">Der zu kopierende Eintrag.</param>
		/// <returns>Der neue Eintrag oder <see langword="null"/>, wenn nicht autorisiert.</returns>
		public IIniEntry CreateIniEntry(IIniEntry entryToCopy)
		{
			if (!this._authorizationManager.Initialized)
			{
				return null;
			} // if (!this._authorizationManager.Initialized)
			// The copied entry keeps the source's culture, not the factory's.
			return new IniEntry(entryToCopy);
		} // CreateIniEntry(…)

		/// <summary>
		/// Erzeugt einen neuen Ini-Abschnitt.
		/// </summary>
		/// <param name="name">Name des Abschnitts.</param>
		/// <param name="description">Beschreibung des Abschnitts.</param>
		/// <returns>Der neue Abschnitt oder <see langword="null"/>, wenn nicht autorisiert.</returns>
		public IIniSection CreateIniSection(String name, String description)
		{
			if (!this._authorizationManager.Initialized)
			{
				return null;
			} // if (!this._authorizationManager.Initialized)
			return new IniSection(name, description, this.CultureInformation);
		} // CreateIniSection(…)

		/// <summary>
		/// Erzeugt eine Kopie eines Ini-Abschnitts.
		/// </summary>
		/// <param name="sectionToCopy">Der zu kopierende Abschnitt.</param>
		/// <returns>Der neue Abschnitt oder <see langword="null"/>, wenn nicht autorisiert.</returns>
		public IIniSection CreateIniSection(IIniSection sectionToCopy)
		{
			if (!this._authorizationManager.Initialized)
			{
				return null;
			} // if (!this._authorizationManager.Initialized)
			return new IniSection(sectionToCopy);
		} // CreateIniSection(…)

		/// <summary>
		/// Erzeugt einen Serialisierer für Ini-Dokumente.
		/// </summary>
		/// <returns>Der neue Serialisierer oder <see langword="null"/>, wenn nicht autorisiert.</returns>
		public ISerializer<IIniDocument> CreateSerializer()
		{
			if (!this._authorizationManager.Initialized)
			{
				return null;
			} // if (!this._authorizationManager.Initialized)
			return new IniSerializer(this);
		} // CreateSerializer

		#endregion IIniFactory

		#region IPropertySetConverter

		/// <summary>
		/// Konvertiert ein PropertySet in ein Ini-Dokument.
		/// </summary>
		/// <param name="sourcePropertySet">Das zu konvertierende PropertySet.</param>
		/// <param name="targetCultureInfo">Ländereinstellungen des Ziels.</param>
		/// <returns>Das Ini-Dokument.</returns>
		public IIniDocument Convert(IPropertySet sourcePropertySet, CultureInfo targetCultureInfo)
		{
			// This always throws, whatever the authorization state.
			throw new NotImplementedException("Methode implementiert, aber noch nicht getestet.");
		} // Convert(…)

		/// <summary>
		/// Konvertiert ein Ini-Dokument in ein PropertySet.
		/// </summary>
		/// <param name="sourcePropertySet">Das zu konvertierende Ini-Dokument.</param>
		/// <param name="targetPropertySet">Das Ziel-PropertySet.</param>
		/// <param name="sourceCultureInfo">Ländereinstellungen der Quelle.</param>
		public void Convert(IIniDocument sourcePropertySet, IPropertySet targetPropertySet, CultureInfo sourceCultureInfo)
		{
			if (!this._authorizationManager.Initialized)
			{
				return;
			} // if (!this._authorizationManager.Initialized)
			// After the authorization check this delegates to an overload that always throws.
			Convert((IIniSection)sourcePropertySet, targetPropertySet, sourceCultureInfo);
		} // Convert(…)

		private void Convert(IIniSection sourcePropertySet, IPropertySet targetPropertySet, CultureInfo sourceCultureInfo)
		{
			throw new NotImplementedException("Methode implementiert, aber noch nicht getestet.");
		} // Convert(…)

		#endregion IPropertySetConverter
	}
}
