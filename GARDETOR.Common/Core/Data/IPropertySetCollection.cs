using System.Collections.Generic;

namespace GARDETOR.Common.Core.Data {
	/// <summary>
	/// A IPropertySetCollection is a list of IPropertySet. With a special function to access a IPropertySet by it's name property.
	/// </summary>
	/// <seealso cref="IPropertySet.Name"/> 
	public interface IPropertySetCollection : ICollection<IPropertySet> {
		/// <summary>
		/// Checks for a contained set by its Name.
		/// </summary>
		bool Contains(string propertySetName);
		/// <summary>
		/// Lists the names of the contained property sets.
		/// </summary>
		IList<string> PropertySetNames { get; }
		bool Remove(string propertySetName);
		IPropertySet this[string propertySetName] { get; }
		/// <summary>
		/// Takes over the content of the given collection.
		/// </summary>
		void Update(IPropertySetCollection propertySetCollection);
	}
}
