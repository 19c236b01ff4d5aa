/*
 * Registry of memento meta information that can be filled from a type pair or a ready entry, and
 * looked up three ways: by a property-set representation, by meta-information ID, or by originator
 * and memento type.
 */
using System;
using System.Collections.Generic;

namespace GARDETOR.Common.Core.Data {
	public interface IMementoMetaInformationLookUpTable {
		void Add(Type originatorType, Type mementoType);
		void Add(IMementoMetaInformation mementoMetaInformation);
		bool Contains(IMementoMetaInformation mementoMetaInformation);
		/// <summary>
		/// Takes over the entries of another table of the same interface.
		/// </summary>
		void Copy(IMementoMetaInformationLookUpTable metaInformationLookupTable);
		IMementoMetaInformation this[IPropertySet mementoPropertySetRepresentation] { get; }
		IMementoMetaInformation this[string metaInformationID] { get; }
		IMementoMetaInformation this[Type originatorType, Type mementoType] { get; }
		IPropertySet GetLookUpTableRepresentation();
		IDictionary<string, IMemento> ReusableMementosForSubElements { get; }
	}
}
