/*
 * XML namespace given as URI and prefix, with IsNone flagging the absence of one.
 */
namespace GARDETOR.Common.Core.Data.Xml {
	public interface IXmlNamespace {
		string NamespaceURI { get; }
		string Prefix { get; }
		bool IsNone { get; }
	}
}
