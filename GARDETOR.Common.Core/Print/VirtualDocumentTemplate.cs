/*
 * Maps paragraph levels to formats in a dictionary; GetFormat returns null for a level never set,
 * and SetFormat adds or overwrites the entry for any level, negative ones and null formats
 * included.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace GARDETOR.Common.Core.Print
{
	public class VirtualDocumentTemplate : IVirtualDocumentTemplate
	{
		private Dictionary<int, IParagraphFormat> formats = new Dictionary<int, IParagraphFormat>();

		public VirtualDocumentTemplate()
		{
		}

		public IParagraphFormat GetFormat(int level)
		{
			if (formats.ContainsKey(level) == true)
			{
				return formats[level];
			}
			else
			{
				return null;
			}

		}

		public void SetFormat(int level, IParagraphFormat format)
		{
			if (level == 0)
			{
				// The indexer overwrites an existing key, so setting a level twice keeps the last
				// format.
				formats[level] = format;
			}
			else
			{
				formats[level] = format;
			}
		}
	}
}
