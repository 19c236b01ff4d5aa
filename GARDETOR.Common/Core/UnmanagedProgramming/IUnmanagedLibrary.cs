/*
 * Describes a native library by file path, name and version, and returns a delegate of the
 * requested type for a method named in that library.
 */
#region Using Directives

using GARDETOR.Common.Core.FileSystem;
using System;

#endregion Using Directives

namespace GARDETOR.Common.Core.UnmanagedProgramming
{
    public interface IUnmanagedLibrary
    {
        IFilePath FilePath { get; }
        string Name { get; }
        Version Version { get; }

        Delegate GetMethodDelegate(string methodName, Type delegateType);
    }
}
