/*
 * Parsed file system path that is also a disposable dataset. It reports its kind, existence,
 * validity and whether it is relative, absolute or a root, and splits itself into name parts, a
 * URI, UNC parts and local volume parts. A path can also carry parameters after registered
 * separator strings.
 */
using System;
using System.Collections.Generic;

namespace GARDETOR.Common.Core.FileSystem {
	public interface IPath: Data.IDataset, IDisposable {
		bool IsUndefined { get; }
		bool IsDirectory { get; }
		bool IsFile { get; }
		bool IsEmpty { get; }		
		bool IsExisting { get; }
		bool IsVolumeExisting { get; }
		string RawPath { get; }
		string RawPathCorrected { get; }
		bool IsValid { get;}
		bool IsValidAsciiPath { get; }
		bool IsValidShortFilenamePath { get; }
		IPath Prepend(IDirectoryPath toPrepend);
		IPath Prepend(string toPrepend);
		IDirectoryPath ParentDirectoryPath { get;  }
		string Name { get; }
		string NameExtension { get; }
		string NameWithoutExtension { get; }
		Uri Uri { get; }
		string UncPath { get; }
		string UncPathServerName { get; }
		string UncPathShareName { get; }
		string UncPathRemaining { get; }
		string LocalPath { get; }
		string LocalPathVolumeLetter { get; }
		string LocalPathRemaining { get; }		
		bool HasUncRepresentation { get; }
		bool HasLocalRepresentation { get; }
		bool IsRelative { get; }
		bool IsAbsolute { get; }
		bool IsRoot { get; }
		List<string> ParameterSeparators { get; }
		void AddParameterSeparator(string parameterSeparator);
		/// <summary>
		/// GetParameters takes the separator string to split by.
		/// </summary>
		List<string> GetParameters(string parameterSeparator);
	}
}
