using GARDETOR.Common.Core.Security;

namespace GARDETOR.Common.Core.Data {
	/// <summary>
	/// Represents a property of anything having one or multiple values (scalar/vector). 
	/// Anything having a name and a value could be represented as a property.
	/// </summary>
	public interface IProperty : IObservableClass, ISecurityAccessControllable {
		string Description { get; set; }
		string Name { get; }
		object Value { get; set; }
		/// <summary>
		/// Takes over the state of the given property.
		/// </summary>
		void Update(IProperty property);

		/// <summary>
		/// Handlers receive the new value first and the old value second.
		/// </summary>
		event PropertyValueChanged ValueChanged;
	}

	/// <summary>
	/// Typed form of IProperty; the new members hide the object-typed members of the base
	/// interface.
	/// </summary>
	public interface IProperty<T> : IProperty {
		new T Value { get; set; }
		void Update(IProperty<T> property);
		/// <summary>
		/// Hides the untyped ValueChanged of IProperty.
		/// </summary>
		new event PropertyValueChanged<T> ValueChanged;
	}

	public delegate void PropertyValueChanged(IProperty property, object newValue, object oldValue);
	public delegate void PropertyValueChanged<T>(IProperty<T> property, T newValue, T oldValue);
}
