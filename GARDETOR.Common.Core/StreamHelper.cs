/*
 * Copies the remaining bytes of one stream into another through a fixed buffer, after checking the
 * arguments and the stream capabilities.
 */
using System;
using System.IO;

namespace GARDETOR.Common.Core
{
    public static class StreamHelper
    {
        public static void CopyStream(Stream sourceStream, Stream destinationStream)
        {
            // If the default authorization manager is not initialized, the method returns at once
            // with nothing copied. This happens before any argument check, so null streams raise
            // no exception in that state.
            if (Global.Core.AuthorizationManagerDefault.Initialized == false)
            {
                return;
            }

            if (sourceStream == null)
            {
                throw new ArgumentNullException("sourceStream");
            }

            if (destinationStream == null)
            {
                throw new ArgumentNullException("destinationStream");
            }

            if (sourceStream.CanRead == false)
            {
                throw new Exception("Der Quellstream kann nicht gelesen werden.");
            }
            if (destinationStream.CanWrite == false)
            {
                throw new Exception("Der Zielstream kann nicht geschrieben werden.");
            }

            byte[] buffer = new byte[8192];
            int bytesRead = 0;

            // Read returns 0 only at the end of the stream. Only the bytes actually read are
            // written, because a read may fill the 8192-byte buffer only partly. Copying starts at
            // the current source position, and neither stream is flushed, rewound or closed.
            while ((bytesRead = sourceStream.Read(buffer, 0, buffer.Length)) != 0)
            {
                destinationStream.Write(buffer, 0, bytesRead);
            }
        }
    }
}
