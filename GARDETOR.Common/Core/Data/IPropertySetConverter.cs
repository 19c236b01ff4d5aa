using System.Globalization;

namespace GARDETOR.Common.Core.Data {
    /// <summary>
    /// An IPropertySetConverter converts a predefinded collections of information from an IPropertySet to a member of the given class type or vice versa.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface IPropertySetConverter<T> {        
        /// <summary>
        /// Reads an object of type T from the property set; the culture is used for the target.
        /// </summary>
        T Convert(IPropertySet sourcePropertySet, CultureInfo targetCultureInfo);
        /// <summary>
        /// Writes the given object into the target property set; the culture is used for the
        /// source.
        /// </summary>
        void Convert(T sourcePropertySet, IPropertySet targetPropertySet, CultureInfo sourceCultureInfo);
    }
}
