using System.Collections.Generic;

namespace GARDETOR.Common.Core.Data {
	/// <summary>
	/// A property set is a collection of properties. A property set may but does not need to have a name. A property set may be related to another property set.
	/// </summary>
	public interface IPropertySet : ICollection<IProperty>, IObservableClass {
		string Description { get; set; }
		/// <summary>
		/// If a property set has a name it could be used to store a sub property set in another
		/// </summary>
		/// <seealso cref="IPropertySetCollection"/>
		string Name { get; set; }

		/// <summary>
		/// Returns true if a property with the provided name exists in the propertySet. 
		/// </summary>
		bool Contains(string propertyName);

		/// <summary>
		/// Lists the names of the properties held directly in this set.
		/// </summary>
		IList<string> PropertyNames { get; }  
		
		/// <summary>
		/// Named sub property sets are kept here, apart from the properties.
		/// </summary>
		IPropertySetCollection PropertySets { get; }
		/// <summary>
		/// Removes a property by name and returns whether one was removed.
		/// </summary>
		bool Remove(string propertyName);				
		IProperty this[string propertyName] { get; set; }
		void Update(IPropertySet propertySet);        
    }        
}
