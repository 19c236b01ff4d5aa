/*
 * Flags for file access; ReadWrite is 3, the union of Read 1 and Write 2.
 */
using System;

namespace GARDETOR.Common.Core.FileSystem {
	[Flags]
	public enum FileAccessGI {
		Read = 1,
		Write = 2,
		ReadWrite = 3
	}
}
