/*
 * Builds file, directory and generic path objects from raw strings, from two joined parts, or from
 * special directory identifiers. List builders split a raw string into several paths, with or
 * without a given separator, or take a sequence of strings. WithParameters variants take a
 * parameter separator for the new path.
 */
using System.Collections.Generic;

namespace GARDETOR.Common.Core.FileSystem {
    public interface IPathFactory {
        /// <summary>
        /// Strings that the factory treats as invalid in a raw path.
        /// </summary>
        string[] InvalidPathStrings { get; }
        IFilePath EmptyFilePath { get; }
        IDirectoryPath EmptyDirectoryPath { get; }
        IPath CreatePath(string path1, string path2);
        IPath CreatePath(IPath path1, string path2);
        IPath CreatePath(string path1, IPath path2);
        IPath CreatePath(string rawPath);
        IPath CreatePathWithParameters(string rawPath, string parameterSeparator);

        IList<IFilePath> CreateFilePathList(string rawPaths);
        IList<IFilePath> CreateFilePathList(string rawPaths, string pathSeparator);
        IList<IFilePath> CreateFilePathList(IEnumerable<string> rawPaths);
        IList<IDirectoryPath> CreateDirectoryPathList(string rawPaths);
        IList<IDirectoryPath> CreateDirectoryPathList(string rawPaths, string pathSeparator);
        IList<IDirectoryPath> CreateDirectoryPathList(IEnumerable<string> rawPaths);

        IFilePath CreateFilePath(string path1, string path2);
        IFilePath CreateFilePath(IDirectoryPath dirPath, string filename);
        IFilePath CreateFilePath(string rawPath);
		IFilePath CreateFilePathWithParameters(string rawPath, string parameterSeparator);
        IDirectoryPath CreateDirectoryPath(string path1, string path2);
        IDirectoryPath CreateDirectoryPath(string rawPath);
        /// <summary>
        /// Takes a SpecialDirectoryPath value instead of a raw string.
        /// </summary>
        IDirectoryPath CreateDirectoryPath(SpecialDirectoryPath specialDirectoryPath);
    }
}
