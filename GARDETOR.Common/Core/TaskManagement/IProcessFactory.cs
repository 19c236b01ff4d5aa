/*
 * Builds process arguments, argument sets and two kinds of process, an executable with streams and
 * a hideWindow switch and a shell process, and also exposes the current process.
 */
using GARDETOR.Common.Core.FileSystem;

namespace GARDETOR.Common.Core.TaskManagement
{
    public interface IProcessFactory
    {
        IProcess CurrentProcess { get; }

        //---------------------------------------
        IProcessArgument CreateProcessArgument(string name, object value);
        IProcessArgument CreateProcessArgument(object value);
        IProcessArgumentSet CreateProcessArgumentSet();
        IProcessExecutable CreateProcessExecutable(IBasicFrame basicFrame, IFilePath filePath, IProcessArgumentSet arguments, bool hideWindow);
        IProcessShell CreateProcessShell(IBasicFrame basicFrame, IFilePath filePath, IProcessArgumentSet arguments);
    }
}
