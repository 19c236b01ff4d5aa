/*
 * Declares the service that converts between originator objects, their mementos and property-set
 * representations, and reports which properties of a memento type are to be skipped.
 */
using System;
using System.Collections.Generic;
using GARDETOR.Common.Core.Reflection;

namespace GARDETOR.Common.Core.Data {
	public interface IMementoManager {
		object ConvertToOriginator(object dumpedObject);
		void CopyClassContentToMemento(object sourceClass, IMemento targetClass);
		void CreateMementoFromPropertySetRepresentation(IMemento targetMementoClass, IPropertySet propertySetRepresentation);
		IPropertySet CreatePropertySetRepresentationFromMemento(IMemento mementoClass);
		IList<IPropertyInfo> GetMementoPropertiesToIgnore(Type type);
	}
}
