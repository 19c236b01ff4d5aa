namespace GARDETOR.Common.Core.Data {
	public interface IPropertySetFactory {
		/// <summary>
		/// Creates an IProperty with the current default of the library for IProperty (= GenericProperty).
		/// </summary>
		/// <param name="name">Name of the property</param>
		/// <example>
		/// <code>
		/// IProperty unknownGenericProperty = PropertySetFactory.DefaultCreateProperty("DiameterMax");
		/// IProperty<decimal> decimalProperty = PropertySetFactory.DefaultCreateProperty<decimal>("DiameterMax"));
		/// </code>
		/// </example>		
		IProperty CreateProperty(string name);

		/// <summary>
		/// Creates an IProperty as IProperty<typeparamref name="T"/> with the current default of the library for IProperty <typeparamref name="T"/> (= GenericProperty<typeparamref name="T"/>).
		/// </summary>
		/// <typeparam name="T">Type of the property value.</typeparam>
		/// <param name="name">Name of the property</param>
		/// <example>
		/// <code>
		/// IProperty unknownGenericProperty = PropertySetFactory.DefaultCreateProperty("DiameterMax");
		/// IProperty<decimal> decimalProperty = PropertySetFactory.DefaultCreateProperty<decimal>("DiameterMax"));
		/// </code>
		/// </example>		
		IProperty<T> CreateProperty<T>(string name);

		/// <summary>
		/// Creates a property with type as defined in <paramref name="genericPropertyType"/>.
		/// <paramref name="genericPropertyType"/> should be a generic type with one generic argument of a valid type (for instance a double or a decimal). For example use typeOf(GenericProperty<>).
		/// </summary>
		/// <param name="genericPropertyType"></param>
		IProperty CreatePropertyGeneric(System.Type genericPropertyType);

		/// <summary>
		/// Creates a property with the given name, value and description in one call.
		/// </summary>
		IProperty CreateProperty(string name, object value, string description);
		IProperty<T> CreateProperty<T>(string name, T value, string description);

		/// <summary>
		/// Creates an empty property set with the given name.
		/// </summary>
		IPropertySet CreatePropertySet(string name);
		/// <summary>
		/// Builds a property set from a JSON text.
		/// </summary>
		IPropertySet CreateFromJSON(string json);
		/// <summary>
		/// Creates an <see cref="IPropertySet"/> from a string containing all of <paramref name="propertySetInformation"/> in the accepted format.
		/// The given <paramref name="propertyDelimiter"/> will be used to separate <see cref="IProperty">Properties</see> and the given <paramref name="valueDelimiter"/> will be used to separate values.
		/// This method is always implemented null handling safe, so the value <paramref name="nullValue"/> will be filled into the properties as null values. 
		/// </summary>
		/// <param name="propertySetInformation">Containes the information from which the <see cref="IPropertySet"/> will be created.</param>
		/// <param name="propertyDelimiter">String which will be used to separate properties.</param>
		/// <param name="valueDelimiter">String which will be used to separate values.</param>
		/// <param name="nullValue">Value which will be placed instead of null into the properties.</param>
		/// <returns></returns>
		IPropertySet CreateFromString(string propertySetInformation, string propertyDelimiter, string valueDelimiter, string nullValue);
	}
}
