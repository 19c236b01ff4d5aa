using System;
using GARDETOR.Common.Core.Data;


namespace GARDETOR.Common.Core.Data.Validation
{
	/// <summary>
	/// Memento für <see cref="ValidationRuleStringMandatory"/>.
	/// </summary>
	internal class ValidationRuleStringMandatoryDump : AValidationRuleDump
	{

		#region Constructors

		/// <summary>
		/// Erzeugt eine neue <see cref="ValidationRuleStringMandatoryDump"/> Instanz.
		/// </summary>
		/// <param name="toDump">Das zu speicherende Element.</param>
		/// <param name="metaInformationLookUpTable">MetaTabelle.</param>
		public ValidationRuleStringMandatoryDump(Object toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
			: base(toDump, metaInformationLookUpTable)
		{
		} // Constructor

		/// <summary>
		/// Erzeugt eine neue <see cref="ValidationRuleStringMandatoryDump"/> Instanz.
		/// </summary>
		/// <param name="mementoPropertySetRepresentation">Das zu ladende Memento.</param>
		/// <param name="metaInformationLookUpTable">MetaTabelle.</param>
		public ValidationRuleStringMandatoryDump(IPropertySet mementoPropertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
			: base(mementoPropertySetRepresentation, metaInformationLookUpTable)
		{
		} // Constructor

		#endregion Constructors

		#region Properties

		/// <summary>
		/// Darf nur aus Leerzeichen bestehen.
		/// </summary>
		public Boolean TreatWhiteSpaceAsValidCharacters
		{
			// The snapshot stores this flag, but it has no inner rule of its own.
			get;
			// The setter is public so the value can be filled in when the snapshot is restored.
			set;
		} // TreatWhiteSpaceAsValidCharacters

		#endregion Properties
	}
}
