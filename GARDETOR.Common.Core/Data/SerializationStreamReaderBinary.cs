/*
 * Reads primitive values back from a binary stream through a BinaryReader built on the given
 * stream and encoding; values must be read in the same order and with the same types they were
 * written in. Only ReadBytes and ReadString turn an end-of-stream failure into a null result, and
 * they latch a flag that EndOfStream then reports. Every other read lets EndOfStreamException
 * propagate to the caller.
 */
using System.IO;
using System.Text;


namespace GARDETOR.Common.Core.Data
{
    internal class SerializationStreamReaderBinary : AStreamManipulator, ISerializationStreamReader, IStreamManipulator
    {
        private BinaryReader _binaryReader;

        public SerializationStreamReaderBinary(Stream stream, Encoding encoding) : base(stream, encoding)
        {
            this._binaryReader = new BinaryReader(stream, encoding);
        }

        private bool _endOfStreamExceptionCaught;
        /// <summary>
        /// True once a read has hit the end, or when a seekable stream's position has reached its
        /// length. For a non-seekable stream it stays false until a ReadBytes or ReadString call
        /// runs past the end.
        /// </summary>
        public bool EndOfStream
        {
           get
            {
                if (_endOfStreamExceptionCaught)
                    return true;

                if (Stream.CanSeek)
                    return Stream.Position >= Stream.Length;

                return false;
            }
        }

        public bool ReadBoolean()
        {
            return this._binaryReader.ReadBoolean();
        }

        public byte ReadByte()
        {
            return this._binaryReader.ReadByte();
        }

        /// <summary>
        /// count must match the number of bytes written, because BinaryWriter writes byte arrays
        /// without a length prefix.
        /// </summary>
        public byte[] ReadBytes(int count)
        {
            try
            {
                return this._binaryReader.ReadBytes(count);
            }
            catch (EndOfStreamException)
            {
                _endOfStreamExceptionCaught = true;
                return null;
            }
        }

        public char ReadChar()
        {
            return this._binaryReader.ReadChar();
        }

        public char[] ReadChars(int count)
        {
            return this._binaryReader.ReadChars(count);
        }

        public decimal ReadDecimal()
        {
            return this._binaryReader.ReadDecimal();
        }

        public double ReadDouble()
        {
            return this._binaryReader.ReadDouble();
        }

        public short ReadInt16()
        {
            return this._binaryReader.ReadInt16();
        }

        public int ReadInt32()
        {
            return this._binaryReader.ReadInt32();
        }

        public long ReadInt64()
        {
            return this._binaryReader.ReadInt64();
        }

        public sbyte ReadSByte()
        {
            return this._binaryReader.ReadSByte();
        }

        public float ReadSingle()
        {
            return this._binaryReader.ReadSingle();
        }

        /// <summary>
        /// Reads the length-prefixed form that BinaryWriter.Write(string) produces; a null result
        /// means the stream ended, not that a null was stored.
        /// </summary>
        public string ReadString()
        {
            try
            {
                return this._binaryReader.ReadString();
            }
            catch (EndOfStreamException)
            {
                _endOfStreamExceptionCaught = true;
                return null;
            }
        }

        public ushort ReadUInt16()
        {
            return this._binaryReader.ReadUInt16();
        }

        public uint ReadUInt32()
        {
            return this._binaryReader.ReadUInt32();
        }

        public ulong ReadUInt64()
        {
            return this._binaryReader.ReadUInt64();
        }
    }
}
