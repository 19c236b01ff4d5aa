using System;
using GARDETOR.Common.Core.Data;
using Exception = System.Exception;


namespace GARDETOR.Common.Core.Data.Validation
{

	/// <summary>
	/// Repräsentiert ein Memento der <see cref="ValidationRuleValueRange{T}"/>.
	/// </summary>
	/// <typeparam name="T">Typ des Wertebereichs.</typeparam>
	public class ValidationRuleValueRangeDump<T> : AValidationRuleDump, IValidationRuleValueRange<T>
		where T : IComparable
	{

		#region Constructors

		/// <summary>
		/// Erzeugt eine neue <see cref="ValidationRuleValueRangeDump{T}"/> Instanz.
		/// </summary>
		/// <param name="toDump">Das zu speicherende Element.</param>
		/// <param name="metaInformationLookUpTable">MetaTabelle.</param>
		public ValidationRuleValueRangeDump(Object toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
			: base(toDump, metaInformationLookUpTable)
		{
		} // Constructor

		/// <summary>
		/// Erzeugt eine neue <see cref="ValidationRuleValueRangeDump{T}"/> Instanz.
		/// </summary>
		/// <param name="mementoPropertySetRepresentation">Das zu ladende Memento.</param>
		/// <param name="metaInformationLookUpTable">MetaTabelle.</param>
		public ValidationRuleValueRangeDump(IPropertySet mementoPropertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
			: base(mementoPropertySetRepresentation, metaInformationLookUpTable)
		{
		} // Constructor

		#endregion Constructors

		#region Properties

		/// <summary>
		/// Gibt an ob auch <see langword="null"/> erlaubt ist.
		/// </summary>
		public Boolean AllowNull
		{
			// This mirrors the rule's null flag in the snapshot.
			get;
			set;
		} // AllowNull

		/// <summary>
		/// Gibt die maximale Größe an.
		/// </summary>
		public T MaxValue
		{
			get;
			set;
		} // MaxValue

		/// <summary>
		/// Gibt die maximale Größe an.
		/// </summary>
		Object IValidationRuleValueRange.MaxValue
		{
			// The bound is boxed here so non-generic callers can read it. SetMemento casts it back
			// to T.
			get { return this.MaxValue; }
		} // IValidationRuleValueRange.MaxValue

		/// <summary>
		/// Gibt die minimale Größe an.
		/// </summary>
		public T MinValue
		{
			get;
			set;
		} // MinValue

		/// <summary>
		/// Gibt die minimale Größe an.
		/// </summary>
		Object IValidationRuleValueRange.MinValue
		{
			// The boxed minimum is read by SetMemento through the non-generic interface.
			get { return this.MinValue; }
		} // IValidationRuleValueRange.MinValue

		#endregion Properties
	}
}
