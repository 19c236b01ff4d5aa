/*
 * Sharing flags; None is 0, and ReadWrite is 3, combining Read and Write.
 */
using System;

namespace GARDETOR.Common.Core.FileSystem {
	[Flags]
	public enum FileShareGI {
		None = 0,
		Read = 1,
		Write = 2,
		ReadWrite = 3,
		Delete = 4,
		Inheritable = 16
	}
}
