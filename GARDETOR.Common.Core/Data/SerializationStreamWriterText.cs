/*
 * Writes values as text, one value per line, for the line-based reader to parse back. Numbers are
 * formatted with the culture given at construction and byte arrays as Base64. Null arrays and null
 * or empty strings become an empty line. Writes go through a StreamWriter that buffers, so data
 * reaches the stream only on Flush, or on each write when AutoFlush is set; that setting is
 * forwarded to the StreamWriter.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;

using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Core.Data
{
    internal class SerializationStreamWriterText : AStreamManipulator, ISerializationStreamWriter, IStreamManipulator, ICultureSpecific
    {
        public CultureInfo CultureInformation
        {
            get
            {
                return this._cultureInfo;
            }
        }

        private CultureInfo _cultureInfo;
        private StreamWriter _streamWriter;

        public SerializationStreamWriterText(Stream stream, Encoding encoding, CultureInfo cultureInfo) : base(stream, encoding)
        {
            this._cultureInfo = cultureInfo;
            this._streamWriter = new StreamWriter(stream, encoding);
        }

        /// <summary>
        /// Uses the caller's StreamWriter as it is, so its existing AutoFlush setting and any
        /// buffered data stay in effect.
        /// </summary>
        public SerializationStreamWriterText(StreamWriter streamWriter, Encoding encoding, CultureInfo cultureInfo) : base(streamWriter.BaseStream, encoding)
        {
            this._cultureInfo = cultureInfo;
            this._streamWriter = streamWriter;
        }

        public bool AutoFlush
        {
            get
            {
                return this._streamWriter.AutoFlush;
            }
            set
            {
                this._streamWriter.AutoFlush = value;
            }
        }

        public void Flush()
        {
            this._streamWriter.Flush();
        }

        public void WriteBoolean(bool value)
        {
            // Writes True or False, which the reader's bool.Parse accepts regardless of culture.
            this._streamWriter.WriteLine(value);
        }

        public void WriteByte(byte value)
        {
            this._streamWriter.WriteLine(value.ToString(this._cultureInfo));
        }

        public void WriteBytes(byte[] value)
        {
            // A null array becomes an empty line.
            if (value == null)
                this._streamWriter.WriteLine();
            else
            {
                string base64Str = Convert.ToBase64String(value);
                this._streamWriter.WriteLine(base64Str);
            }
        }

        public void WriteChar(char value)
        {
            // A line-break character here would split the value across lines and break the
            // reader's rule of one line per value.
            this._streamWriter.WriteLine(value);
        }

        public void WriteChars(char[] value)
        {
            if (value == null)
                this._streamWriter.WriteLine();
            else
                this._streamWriter.WriteLine(value);
        }

        public void WriteDecimal(decimal value)
        {
            this._streamWriter.WriteLine(value.ToString(this._cultureInfo));
        }

        public void WriteDouble(double value)
        {
            // Example: 1.5 is written as "1,5" under a German culture, so the reader must be given
            // a culture that also uses a comma.
            this._streamWriter.WriteLine(value.ToString(this._cultureInfo));
        }

        public void WriteInt16(short value)
        {
            this._streamWriter.WriteLine(value.ToString(this._cultureInfo));
        }

        public void WriteInt32(int value)
        {
            this._streamWriter.WriteLine(value.ToString(this._cultureInfo));
        }

        public void WriteInt64(long value)
        {
            this._streamWriter.WriteLine(value.ToString(this._cultureInfo));
        }

        public void WriteSByte(sbyte value)
        {
            this._streamWriter.WriteLine(value.ToString(this._cultureInfo));
        }

        public void WriteSingle(float value)
        {
            this._streamWriter.WriteLine(value.ToString(this._cultureInfo));
        }

        public void WriteString(string value)
        {
            // Values must not contain line breaks, because the reader returns exactly one line per
            // string.
            if (string.IsNullOrEmpty(value))
                this._streamWriter.WriteLine();
            else
                this._streamWriter.WriteLine(value);
        }

        public void WriteUInt16(ushort value)
        {
            // Written with the culture here, while the reader parses unsigned values without a
            // provider.
            this._streamWriter.WriteLine(value.ToString(this._cultureInfo));
        }

        public void WriteUInt32(uint value)
        {
            this._streamWriter.WriteLine(value.ToString(this._cultureInfo));
        }

        public void WriteUInt64(ulong value)
        {
            this._streamWriter.WriteLine(value.ToString(this._cultureInfo));
        }
    }
}
