/*
 * Base for stream manipulators that keeps a stream and a text encoding, both fixed in the
 * constructor and exposed read-only for subclasses. Neither argument is checked, so a null is
 * stored as given.
 */
using System.IO;
using System.Text;

namespace GARDETOR.Common.Core.Data
{
    internal abstract class AStreamManipulator : IStreamManipulator
    {
        #region Properties

        public Encoding Encoding
        {
            get
            {
                return _encoding;
            }
        }
        private Encoding _encoding;

        public Stream Stream
        {
            get
            {
                return _stream;
            }
        }
        private Stream _stream;

        #endregion

		#region Constructor

        public AStreamManipulator(Stream stream, Encoding encoding)
        {
            _stream = stream;
            _encoding = encoding;
        }

		#endregion // Constructor
    }
}
