/*
 * Culture-specific factory that produces serializers for T.
 */
namespace GARDETOR.Common.Core.Data {
	public interface ISerializerFactory<T> : ICultureSpecific {
		ISerializer<T> CreateSerializer();
	}
}
