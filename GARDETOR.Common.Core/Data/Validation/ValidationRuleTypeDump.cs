using System;
using GARDETOR.Common.Core.Data;


namespace GARDETOR.Common.Core.Data.Validation
{
	/// <summary>
	/// Memento für <see cref="ValidationRuleType"/>.
	/// </summary>
	internal class ValidationRuleTypeDump : AValidationRuleDump
	{

		#region Constructors

		/// <summary>
		/// Erzeugt eine neue <see cref="ValidationRuleTypeDump"/> Instanz.
		/// </summary>
		/// <param name="toDump">Das zu speicherende Element.</param>
		/// <param name="metaInformationLookUpTable">MetaTabelle.</param>
		public ValidationRuleTypeDump(Object toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
			: base(toDump, metaInformationLookUpTable)
		{
		} // Constructor

		/// <summary>
		/// Erzeugt eine neue <see cref="ValidationRuleTypeDump"/> Instanz.
		/// </summary>
		/// <param name="mementoPropertySetRepresentation">Das zu ladende Memento.</param>
		/// <param name="metaInformationLookUpTable">MetaTabelle.</param>
		public ValidationRuleTypeDump(IPropertySet mementoPropertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
			: base(mementoPropertySetRepresentation, metaInformationLookUpTable)
		{
		} // Constructor

		#endregion Constructors

		#region Properties

		/// <summary>
		/// Gibt den verlangten Wertetyp zurück.
		/// </summary>
		public Type ValueType
		{
			// This stores the required type for the snapshot.
			get;
			set;
		} // ValueType

		#endregion Properties
	}
}
