/*
 * Creates readers and writers for serialization streams in a binary form or a line-based text
 * form. The format-taking methods only dispatch: Binary goes to the binary creator and Xml to the
 * text creator, and both are reached through the global static factory rather than through this
 * instance. Any other format throws NotImplementedException. Every concrete creator first checks
 * the authorization manager and returns null while it is not initialized, so callers must handle a
 * null result.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;

using GARDETOR.Common.Core.Licensing;
using GARDETOR.Common.Core.Security;

namespace GARDETOR.Common.Core.Data
{
    internal class SerializationStreamManipulatorFactory : ISerializationStreamManipulatorFactory
    {
        /// <summary>
        /// Captured once when the factory is constructed, so a later change to the global default
        /// is not seen by this instance.
        /// </summary>
        private IAuthorizationManager _authorizationManager = GARDETOR.Global.Core.AuthorizationManagerDefault;

        public ISerializationStreamReader CreateSerializationStreamReader(Stream stream, Encoding encoding, CultureInfo cultureInfo, StreamManipulatorFormat format)
        {
            // Xml is routed to the Text creator. The encoding is passed to both forms, but the
            // culture only to the text form.
            switch (format)
            {
                case StreamManipulatorFormat.Binary:
                    return global::GARDETOR.Global.Core.Data.SerializationStreamManipulatorFactory.CreateSerializationStreamReaderBinary(stream, encoding);
                case StreamManipulatorFormat.Xml:
                    return global::GARDETOR.Global.Core.Data.SerializationStreamManipulatorFactory.CreateSerializationStreamReaderText(stream, encoding, cultureInfo);
                default:
                    throw new NotImplementedException();
            }
        }

        public ISerializationStreamReader CreateSerializationStreamReaderBinary(Stream stream, Encoding encoding)
        {
            // Returns null instead of throwing when authorization is not set up; every creator
            // below repeats the same guard.
            if (!this._authorizationManager.Initialized)
                return null;

            return new SerializationStreamReaderBinary(stream, encoding);
        }

        public ISerializationStreamReader CreateSerializationStreamReaderText(Stream stream, Encoding encoding, CultureInfo cultureInfo)
        {
            if (!this._authorizationManager.Initialized)
                return null;

            return new SerializationStreamReaderText(stream, encoding, cultureInfo);
        }

        /// <summary>
        /// Overload for an existing StreamReader: the reader is used as given, so its buffer and
        /// position carry over, and its BaseStream is what the manipulator base records.
        /// </summary>
        public ISerializationStreamReader CreateSerializationStreamReaderText(StreamReader streamReader, Encoding encoding, CultureInfo cultureInfo)
        {
            if (!this._authorizationManager.Initialized)
                return null;

            return new SerializationStreamReaderText(streamReader, encoding, cultureInfo);
        }

        public ISerializationStreamWriter CreateSerializationStreamWriter(Stream stream, Encoding encoding, CultureInfo cultureInfo, StreamManipulatorFormat format)
        {
            switch (format)
            {
                case StreamManipulatorFormat.Binary:
                    return global::GARDETOR.Global.Core.Data.SerializationStreamManipulatorFactory.CreateSerializationStreamWriterBinary(stream, encoding);
                case StreamManipulatorFormat.Xml:
                    return global::GARDETOR.Global.Core.Data.SerializationStreamManipulatorFactory.CreateSerializationStreamWriterText(stream, encoding, cultureInfo);
                default:
                    throw new NotImplementedException();
            }
        }

        public ISerializationStreamWriter CreateSerializationStreamWriterBinary(Stream stream, Encoding encoding)
        {
            if (!this._authorizationManager.Initialized)
                return null;

            return new SerializationStreamWriterBinary(stream, encoding);
        }

        public ISerializationStreamWriter CreateSerializationStreamWriterText(Stream stream, Encoding encoding, CultureInfo cultureInfo)
        {
            if (!this._authorizationManager.Initialized)
                return null;

            return new SerializationStreamWriterText(stream, encoding, cultureInfo);
        }

        public ISerializationStreamWriter CreateSerializationStreamWriterText(StreamWriter streamWriter, Encoding encoding, CultureInfo cultureInfo)
        {
            if (!this._authorizationManager.Initialized)
                return null;

            return new SerializationStreamWriterText(streamWriter, encoding, cultureInfo);
        }
    }
}
