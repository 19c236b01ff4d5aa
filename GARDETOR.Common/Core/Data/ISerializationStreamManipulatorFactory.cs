/*
 * Factory for typed stream readers and writers over a Stream, in binary or text form. Text
 * variants take a CultureInfo and can also wrap an existing StreamReader or StreamWriter, while
 * binary variants take only the stream and encoding. The last overload of each kind picks the form
 * from a StreamManipulatorFormat value and always takes a culture.
 */
using System.Globalization;
using System.IO;
using System.Text;

namespace GARDETOR.Common.Core.Data {
    public interface ISerializationStreamManipulatorFactory {
		ISerializationStreamReader CreateSerializationStreamReaderBinary(Stream stream, Encoding encoding);
		ISerializationStreamReader CreateSerializationStreamReaderText(Stream stream, Encoding encoding, CultureInfo cultureInfo);
		ISerializationStreamReader CreateSerializationStreamReaderText(StreamReader streamReader, Encoding encoding, CultureInfo cultureInfo);
		ISerializationStreamReader CreateSerializationStreamReader(Stream stream, Encoding encoding, CultureInfo cultureInfo, StreamManipulatorFormat format);

		ISerializationStreamWriter CreateSerializationStreamWriterBinary(Stream stream, Encoding encoding);
		ISerializationStreamWriter CreateSerializationStreamWriterText(Stream stream, Encoding encoding, CultureInfo cultureInfo);
		ISerializationStreamWriter CreateSerializationStreamWriterText(StreamWriter streamWriter, Encoding encoding, CultureInfo cultureInfo);
		ISerializationStreamWriter CreateSerializationStreamWriter(Stream stream, Encoding encoding, CultureInfo cultureInfo, StreamManipulatorFormat format);
	}
}
