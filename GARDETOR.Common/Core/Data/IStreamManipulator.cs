/*
 * Base for serialization readers and writers, exposing the underlying stream and its text
 * encoding.
 */
using System.IO;
using System.Text;

namespace GARDETOR.Common.Core.Data {
	public interface IStreamManipulator {
		Encoding Encoding { get; }
		Stream Stream { get; }
	}
}
