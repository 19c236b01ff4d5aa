/*
 * File open modes numbered 1 to 6, with no zero member.
 */
namespace GARDETOR.Common.Core.FileSystem {
	public enum FileModeGI {
		CreateNew = 1,
		Create = 2,
		Open = 3,
		OpenOrCreate = 4,
		Truncate = 5,
		Append = 6
	}
}
