using System;
using System.Collections.Generic;
using GARDETOR.Common.Core.Data;


namespace GARDETOR.Common.Core.Data.Validation
{
	/// <summary>
	/// Memento für <see cref="ValidationRuleStringNoSpecialCharacters"/>.
	/// </summary>
	internal class ValidationRuleStringNoSpecialCharactersDump : AValidationRuleDump
	{

		#region Constructors

		/// <summary>
		/// Erzeugt eine neue <see cref="ValidationRuleStringNoSpecialCharactersDump"/> Instanz.
		/// </summary>
		/// <param name="toDump">Das zu speicherende Element.</param>
		/// <param name="metaInformationLookUpTable">MetaTabelle.</param>
		public ValidationRuleStringNoSpecialCharactersDump(Object toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
			: base(toDump, metaInformationLookUpTable)
		{
		} // Constructor

		/// <summary>
		/// Erzeugt eine neue <see cref="ValidationRuleStringNoSpecialCharactersDump"/> Instanz.
		/// </summary>
		/// <param name="mementoPropertySetRepresentation">Das zu ladende Memento.</param>
		/// <param name="metaInformationLookUpTable">MetaTabelle.</param>
		public ValidationRuleStringNoSpecialCharactersDump(IPropertySet mementoPropertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
			: base(mementoPropertySetRepresentation, metaInformationLookUpTable)
		{
		} // Constructor

		#endregion Constructors

		#region Properties

		/// <summary>
		/// Zeichen die verwendet werden dürfen.
		/// </summary>
		public IList<Char> AllowedChars
		{
			// This list holds the allowed characters for the snapshot, and it may be empty.
			get;
			set;
		} // AllowedChars

		/// <summary>
		/// Leerzeichen sollen als Spezielzeichen interpretiert werden.
		/// </summary>
		public Boolean TreatWhiteSpaceAsSpecialCharacter
		{
			// When this is true, inner whitespace is rejected unless it is listed.
			get;
			set;
		} // TreatWhiteSpaceAsSpecialCharacter

		/// <summary>
		/// Leerzeichen am Anfang und Ende entfernen.
		/// </summary>
		public Boolean TrimWhiteSpace
		{
			// Trimming runs before the character scan.
			get;
			set;
		} // TrimWhiteSpace

		#endregion Properties
	}
}
