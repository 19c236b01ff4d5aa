/*
 * An XML attribute is a culture-specific, string-valued property with a namespace.
 */
namespace GARDETOR.Common.Core.Data.Xml {
	public interface IXmlAttribute : IProperty<string>, ICultureSpecific {
		IXmlNamespace Namespace { get; }
	}	
}
