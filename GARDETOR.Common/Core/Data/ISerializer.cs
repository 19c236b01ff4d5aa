/*
 * Serializes and deserializes a T through the stream writer and reader interfaces, within a
 * culture.
 */
namespace GARDETOR.Common.Core.Data {
    public interface ISerializer<T> : ICultureSpecific {
		T Deserialize(ISerializationStreamReader streamReader);
		void Serialize(ISerializationStreamWriter streamWriter, T objectToSerialize);
	}
}
