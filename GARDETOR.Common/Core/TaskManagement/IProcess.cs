/*
 * Handle on an operating-system process covering its argument set, file path, working directory,
 * handle and ID, exit state, and process control, with Start, Kill and WaitForExit plus events for
 * finishing and for required input.
 */
using GARDETOR.Common.Core.FileSystem;
using System;

namespace GARDETOR.Common.Core.TaskManagement
{
    public interface IProcess : IBasic
    {
        IProcessArgumentSet Arguments { get; }

        Int32 ExitCode { get; }
        IFilePath FilePath { get; }
        IntPtr Handle { get; }
        Boolean HasExited { get; }
        Boolean HasProcessControl { get; }
        Int32 ProcessID { get; }
        /// <summary>
        /// WorkingDirectory is the only settable property of a process.
        /// </summary>
        IDirectoryPath WorkingDirectory { get; set; }

        //---------------------------------------
        void Kill();
        void Start();

        void WaitForExit();
        /// <summary>
        /// <param name="timeout">value in milliseconds</param>
        /// </summary>
        void WaitForExit(Int32 timeout);

        event ProcessFinished Finished;
        event ProcessInputRequired InputRequired;
    }
}
