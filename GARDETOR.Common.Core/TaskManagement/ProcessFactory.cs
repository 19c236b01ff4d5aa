/*
 * Each method returns a new object, and the factory keeps no state between calls. Callers combine
 * the results: they fill an argument set with arguments, then pass it with a file path to
 * CreateProcessExecutable.
 */
using System;
using GARDETOR.Common.Core.FileSystem;

namespace GARDETOR.Common.Core.TaskManagement
{
    /// <summary>
    /// Creates process arguments and processes that run a program file.
    /// </summary>
    internal class ProcessFactory : IProcessFactory
    {
        public IProcess CurrentProcess
        {
            get { throw new NotImplementedException(); }
        }

        public IProcessArgument CreateProcessArgument(string name, object value)
        {
            return new ProcessArgument(name, value);
        }

        public IProcessArgument CreateProcessArgument(object value)
        {
            // A new GUID string serves as the name, so two calls with the same value still give
            // arguments with different names.
            return new ProcessArgument(Guid.NewGuid().ToString(), value);
        }

        public IProcessArgumentSet CreateProcessArgumentSet()
        {
            return new ProcessArgumentSet();
        }

        public IProcessExecutable CreateProcessExecutable(IBasicFrame basicFrame, IFilePath filePath, IProcessArgumentSet arguments, bool hideWindow)
        {
            return new ProcessExecutable(basicFrame, filePath, arguments, hideWindow);
        }

        public IProcessShell CreateProcessShell(IBasicFrame basicFrame, IFilePath filePath, IProcessArgumentSet arguments)
        {
            throw new NotImplementedException();
        }
    }
}
