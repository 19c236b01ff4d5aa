/*
 * Reads values back from text in which each value occupies one line, as produced by the text
 * writer. Every call consumes exactly one line and parses it, mostly with the culture handed to
 * the constructor, so reads must follow the write order and use a culture with the same number
 * format. When no lines remain, ReadLine returns null and the parse calls then throw.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;

using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Core.Data
{
    internal class SerializationStreamReaderText : AStreamManipulator, ISerializationStreamReader, IStreamManipulator, ICultureSpecific
    {
        public CultureInfo CultureInformation
        {
            get
            {
                return this._cultureInfo;
            }
        }

        private CultureInfo _cultureInfo;
        private StreamReader _streamReader;

        /// <summary>
        /// The parameter shadows the field, which is why the assignment needs the explicit this.
        /// </summary>
        public SerializationStreamReaderText(Stream stream, Encoding encoding, CultureInfo _cultureInfo) : base(stream, encoding)
        {
            this._cultureInfo = _cultureInfo;
            this._streamReader = new StreamReader(stream, encoding);
        }

        public SerializationStreamReaderText(StreamReader streamReader, Encoding encoding, CultureInfo cultureInfo) : base(streamReader.BaseStream, encoding)
        {
            this._cultureInfo = cultureInfo;
            this._streamReader = streamReader;
        }

        public bool EndOfStream
        {
            get
            {
                return this._streamReader.EndOfStream;
            }
        }

        public bool ReadBoolean()
        {
            return bool.Parse(this._streamReader.ReadLine());
        }

        public byte ReadByte()
        {
            return byte.Parse(this._streamReader.ReadLine(), NumberStyles.Integer, this._cultureInfo);
        }

        /// <summary>
        /// count is ignored: the whole line is decoded as Base64, matching how the writer encodes
        /// byte arrays.
        /// </summary>
        public byte[] ReadBytes(int count)
        {
            return Convert.FromBase64String(this._streamReader.ReadLine());
        }

        public char ReadChar()
        {
            // Takes the first character of the line; an empty line throws
            // IndexOutOfRangeException.
            return this._streamReader.ReadLine()[0];
        }

        public char[] ReadChars(int count)
        {
            // count is ignored, and all characters of the line are returned.
            return this._streamReader.ReadLine().ToCharArray();
        }

        public decimal ReadDecimal()
        {
            // Example: the line "1,5" yields 1.5 under a German culture but 15 under the invariant
            // culture, where the comma counts as a group separator.
            return decimal.Parse(this._streamReader.ReadLine(), this._cultureInfo);
        }

        public double ReadDouble()
        {
            return double.Parse(this._streamReader.ReadLine(), this._cultureInfo);
        }

        public short ReadInt16()
        {
            return short.Parse(this._streamReader.ReadLine(), NumberStyles.Integer, this._cultureInfo);
        }

        public int ReadInt32()
        {
            return int.Parse(this._streamReader.ReadLine(), this._cultureInfo);
        }

        public long ReadInt64()
        {
            return long.Parse(this._streamReader.ReadLine(), NumberStyles.Integer, this._cultureInfo);
        }

        public sbyte ReadSByte()
        {
            return sbyte.Parse(this._streamReader.ReadLine(), NumberStyles.Integer, this._cultureInfo);
        }

        public float ReadSingle()
        {
            return float.Parse(this._streamReader.ReadLine(), this._cultureInfo);
        }

        /// <summary>
        /// A line written from a null or empty string comes back as an empty string, so null does
        /// not round-trip; once no lines remain this returns null.
        /// </summary>
        public string ReadString()
        {
            return this._streamReader.ReadLine();
        }

        public ushort ReadUInt16()
        {
            // No format provider is passed, so this parses with the thread's current culture.
            return ushort.Parse(this._streamReader.ReadLine());
        }

        public uint ReadUInt32()
        {
            return uint.Parse(this._streamReader.ReadLine());
        }

        public ulong ReadUInt64()
        {
            return ulong.Parse(this._streamReader.ReadLine());
        }
    }
}
