/*
 * Writer counterpart of the serialization reader, with one Write method for each Read method of
 * the same type.
 */
namespace GARDETOR.Common.Core.Data {
	public interface ISerializationStreamWriter : IStreamManipulator {
		/// <summary>
		/// AutoFlush and Flush control when written data is pushed to the stream.
		/// </summary>
		bool AutoFlush { get; set; }
		void Flush();
		void WriteBoolean(bool value);
		void WriteByte(byte value);
		/// <summary>
		/// WriteBytes and WriteChars take only an array, while ReadBytes and ReadChars need a
		/// count, so the reader must learn the length some other way.
		/// </summary>
		void WriteBytes(byte[] value);
		void WriteChar(char value);
		void WriteChars(char[] value);
		void WriteDecimal(decimal value);
		void WriteDouble(double value);
		void WriteInt16(short value);
		void WriteInt32(int value);
		void WriteInt64(long value);
		void WriteSByte(sbyte value);
		void WriteSingle(float value);
		void WriteString(string value);
		void WriteUInt16(ushort value);
		void WriteUInt32(uint value);
		void WriteUInt64(ulong value);
	}
}
