/*
 * Writes primitive values to a stream through a BinaryWriter built on the given stream and
 * encoding, forwarding each value unchanged. The binary reader reads them back, provided it reads
 * the same types in the same order. Flush forwards to BinaryWriter.Flush, which flushes the
 * underlying stream.
 */
using System.IO;
using System.Text;

using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Core.Data
{
    internal class SerializationStreamWriterBinary : AStreamManipulator, ISerializationStreamWriter, IStreamManipulator
    {
        private BinaryWriter _binaryWriter;

        /// <summary>
        /// The reader must use the same encoding, or chars and strings will not decode the same
        /// way.
        /// </summary>
        public SerializationStreamWriterBinary(Stream stream, Encoding encoding) : base(stream, encoding)
        {
            this._binaryWriter = new BinaryWriter(stream, encoding);
        }

        private bool _autoFlush = true;
        public bool AutoFlush
        {
            get
            {
                return this._autoFlush;
            }
            set
            {
                this._autoFlush = value;
            }
        }

        public void Flush()
        {
            this._binaryWriter.Flush();
        }

        public void WriteBoolean(bool value)
        {
            this._binaryWriter.Write(value);
        }

        public void WriteByte(byte value)
        {
            this._binaryWriter.Write(value);
        }

        /// <summary>
        /// Writes the raw bytes with no length prefix, so the reader has to learn the count from
        /// somewhere else.
        /// </summary>
        public void WriteBytes(byte[] value)
        {
            this._binaryWriter.Write(value);
        }

        public void WriteChar(char value)
        {
            this._binaryWriter.Write(value);
        }

        /// <summary>
        /// Characters are encoded with the constructor's encoding and, as with bytes, no count is
        /// stored.
        /// </summary>
        public void WriteChars(char[] value)
        {
            this._binaryWriter.Write(value);
        }

        /// <summary>
        /// A decimal takes 16 bytes in the stream.
        /// </summary>
        public void WriteDecimal(decimal value)
        {
            this._binaryWriter.Write(value);
        }

        public void WriteDouble(double value)
        {
            this._binaryWriter.Write(value);
        }

        public void WriteInt16(short value)
        {
            this._binaryWriter.Write(value);
        }

        public void WriteInt32(int value)
        {
            this._binaryWriter.Write(value);
        }

        public void WriteInt64(long value)
        {
            this._binaryWriter.Write(value);
        }

        public void WriteSByte(sbyte value)
        {
            this._binaryWriter.Write(value);
        }

        public void WriteSingle(float value)
        {
            this._binaryWriter.Write(value);
        }

        /// <summary>
        /// BinaryWriter stores a length prefix before the encoded characters, which is how
        /// ReadString on the reader finds where the string ends.
        /// </summary>
        public void WriteString(string value)
        {
            this._binaryWriter.Write(value);
        }

        public void WriteUInt16(ushort value)
        {
            this._binaryWriter.Write(value);
        }

        public void WriteUInt32(uint value)
        {
            this._binaryWriter.Write(value);
        }

        public void WriteUInt64(ulong value)
        {
            this._binaryWriter.Write(value);
        }
    }
}
