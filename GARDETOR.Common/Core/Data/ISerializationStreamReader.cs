/*
 * Reads primitive values from the underlying stream, one method per type; ReadBytes and ReadChars
 * take an element count, and EndOfStream tells when no data is left.
 */
namespace GARDETOR.Common.Core.Data {
	public interface ISerializationStreamReader : IStreamManipulator {
		bool EndOfStream { get; }
		bool ReadBoolean();
		byte ReadByte();
		byte[] ReadBytes(int count);
		char ReadChar();
		char[] ReadChars(int count);
		decimal ReadDecimal();
		double ReadDouble();
		short ReadInt16();
		int ReadInt32();
		long ReadInt64();
		sbyte ReadSByte();
		float ReadSingle();
		string ReadString();
		ushort ReadUInt16();
		uint ReadUInt32();
		ulong ReadUInt64();
	}
}
