using System;
using System.Collections;
using GARDETOR.Common.Core.Data;


namespace GARDETOR.Common.Core.Data.Validation
{
	/// <summary>
	/// Repräsentiert ein Memento der <see cref="ValidationRuleValueCombination"/>.
	/// </summary>
	public class ValidationRuleValueCombinationDump : AValidationRuleDump, IValidationRuleValueCombination
	{

		#region Constructors

		/// <summary>
		/// Erzeugt eine neue <see cref="ValidationRuleValueCombinationDump"/> Instanz.
		/// </summary>
		/// <param name="toDump">Das zu speicherende Element.</param>
		/// <param name="metaInformationLookUpTable">MetaTabelle.</param>
		public ValidationRuleValueCombinationDump(Object toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
			: base(toDump, metaInformationLookUpTable)
		{
		} // Constructor

		/// <summary>
		/// Erzeugt eine neue <see cref="ValidationRuleValueCombinationDump"/> Instanz.
		/// </summary>
		/// <param name="mementoPropertySetRepresentation">Das zu ladende Memento.</param>
		/// <param name="metaInformationLookUpTable">MetaTabelle.</param>
		public ValidationRuleValueCombinationDump(IPropertySet mementoPropertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
			: base(mementoPropertySetRepresentation, metaInformationLookUpTable)
		{
		} // Constructor

		#endregion Constructors

		#region IValidationRuleValueCombination

		/// <summary>
		/// Gibt eine Liste mit zulässigen Wertenzurück.
		/// </summary>
		public IList ValidValues
		{
			// This stores the allowed values for the snapshot, as a list.
			get;
			set;
		} // ValidValues

		/// <summary>
		/// Gibt das Trennzeichen der einzelnen Elemente im Wert an.
		/// </summary>
		public String Separator
		{
			// This is the separator used to split the checked text.
			get;
			set;
		} // Separator

		/// <summary>
		/// Gibt an, ob die Kombination in der korrekten Reihenfolge sein muss.
		/// </summary>
		public Boolean CheckOrder
		{
			// When this is true, the parts must follow the list order.
			get;
			set;
		} // CheckOrder

		#endregion IValidationRuleValueCombination
	}
}
