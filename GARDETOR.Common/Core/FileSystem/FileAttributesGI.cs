/*
 * File attribute flags, each a distinct power of two so they can be combined; no member has the
 * value 8 or 65536.
 */
using System;

namespace GARDETOR.Common.Core.FileSystem {
	[Flags]
	public enum FileAttributesGI {
		ReadOnly = 1,
		Hidden = 2,
		System = 4,
		Directory = 16,
		Archive = 32,
		Device = 64,
		Normal = 128,
		Temporary = 256,
		SparseFile = 512,
		ReparsePoint = 1024,
		Compressed = 2048,
		Offline = 4096,
		NotContentIndexed = 8192,
		Encrypted = 16384,
		IntegrityStream = 32768,
		NoScrubData = 131072
	}
}
