using System;
using GARDETOR.Common.Core.Data;


namespace GARDETOR.Common.Core.Data.Validation
{
	/// <summary>
	/// Memento für <see cref="ValidationRuleStringMaxLength"/>.
	/// </summary>
	internal class ValidationRuleStringMaxLengthDump : AValidationRuleDump
	{

		#region Constructors

		/// <summary>
		/// Erzeugt eine neue <see cref="ValidationRuleStringMaxLengthDump"/> Instanz.
		/// </summary>
		/// <param name="toDump">Das zu speicherende Element.</param>
		/// <param name="metaInformationLookUpTable">MetaTabelle.</param>
		public ValidationRuleStringMaxLengthDump(Object toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
			: base(toDump, metaInformationLookUpTable)
		{
		} // Constructor

		/// <summary>
		/// Erzeugt eine neue <see cref="ValidationRuleStringMaxLengthDump"/> Instanz.
		/// </summary>
		/// <param name="mementoPropertySetRepresentation">Das zu ladende Memento.</param>
		/// <param name="metaInformationLookUpTable">MetaTabelle.</param>
		public ValidationRuleStringMaxLengthDump(IPropertySet mementoPropertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
			: base(mementoPropertySetRepresentation, metaInformationLookUpTable)
		{
		} // Constructor

		#endregion Constructors

		#region Properties

		/// <summary>
		/// Maximale Zeichenlänge.
		/// </summary>
		public Int32 MaximumLength
		{
			// This holds the same limit as the rule, stored for the snapshot.
			get;
			set;
		} // MaximumLength

		/// <summary>
		/// Leerzeichen am Rand vor der Prüfung entfernen.
		/// </summary>
		public Boolean TrimWhiteSpace
		{
			// This has the same meaning as the rule's flag: true means trim before measuring.
			get;
			set;
		} // TrimWhiteSpace

		#endregion Properties
	}
}
