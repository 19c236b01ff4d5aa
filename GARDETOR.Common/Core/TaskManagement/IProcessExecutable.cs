/*
 * Process variant that exposes standard error and standard output as StreamReaders and standard
 * input as a StreamWriter.
 */
using GARDETOR.Common.Core.FileSystem;
using System.IO;

namespace GARDETOR.Common.Core.TaskManagement
{
    public interface IProcessExecutable : IProcess
    {
        StreamReader StandardError { get; }
        StreamReader StandardOutput { get; }
        StreamWriter StandardInput { get; }
    }
}
