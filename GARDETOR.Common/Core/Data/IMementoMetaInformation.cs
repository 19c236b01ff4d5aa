/*
 * Describes one originator and memento type pair by ID, with property-set and string
 * representations of the pair and of each type.
 */
using System;

namespace GARDETOR.Common.Core.Data {
	public interface IMementoMetaInformation {
		string ID { get; }
		IProperty IDRepresentation { get; }
		IPropertySet Representation { get; }
		Type Memento { get; }
		Type Originator { get; }
		string MementoRepresentation { get; }
		string OriginatorRepresentation { get; }
	}
}
