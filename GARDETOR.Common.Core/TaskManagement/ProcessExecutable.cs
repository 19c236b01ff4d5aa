/*
 * Wraps one System.Diagnostics.Process for a program file. The constructor fills the start
 * settings, Start launches the process, and the Exited handler raises Finished with the exit code.
 * All three standard streams are redirected, so callers must drain StandardOutput and
 * StandardError, or the child can block once a pipe buffer fills. WorkingDirectory only takes
 * effect if set before Start. ExitCode, Handle, ProcessID and HasExited read the underlying
 * process, and they throw if it has not been started.
 */
using System;
using System.Diagnostics;
using System.IO;
using GARDETOR.Common.Core.FileSystem;

namespace GARDETOR.Common.Core.TaskManagement
{
    /// <summary>
    /// Runs a program file with its arguments; its standard streams are redirected, and Finished is
    /// raised with the exit code when it ends.
    /// </summary>
    internal class ProcessExecutable : IProcessExecutable
    {
        private readonly Process _process = new Process();
        private IBasicFrame _basicFrame;

        public ProcessExecutable(IBasicFrame basicFrame, IFilePath filePath, IProcessArgumentSet arguments, bool hideWindow)
        {
            BasicFrame = basicFrame;
            FilePath = filePath;
            Arguments = arguments;
            _process.StartInfo.FileName = filePath.ToString();
            // A null argument set gives an empty command line. Otherwise the set is rendered with
            // Global.Core.CultureSerialization instead of the current culture.
            _process.StartInfo.Arguments = arguments == null ? "" : arguments.GetArgumentString(Global.Core.CultureSerialization);
            // Redirecting the standard streams needs UseShellExecute false. FileName is then
            // started directly, not through a shell file association.
            _process.StartInfo.UseShellExecute = false;
            _process.StartInfo.CreateNoWindow = hideWindow;
            _process.StartInfo.RedirectStandardError = true;
            _process.StartInfo.RedirectStandardOutput = true;
            _process.StartInfo.RedirectStandardInput = true;
            // Without this, Process never raises Exited, and Finished would never fire.
            _process.EnableRaisingEvents = true;
            // Exited is raised on a thread-pool thread, so Finished handlers do not run on the
            // thread that called Start.
            _process.Exited += (sender, e) => Finished?.Invoke(this, _process.ExitCode);
        }

        public IBasicFrame BasicFrame
        {
            get
            {
                if (_basicFrame == null)
                {
                    _basicFrame = Global.Core.BasicFrameFactory.Create();
                }
                return _basicFrame;
            }
            // The value is handed to UpdateClass of the current frame, which is created from the
            // factory first if it is null. _basicFrame itself is never set to the value.
            set { BasicFrame.UpdateClass(value); }
        }

        public IProcessArgumentSet Arguments { get; }
        public int ExitCode { get { return _process.ExitCode; } }
        public IFilePath FilePath { get; }
        public IntPtr Handle { get { return _process.Handle; } }
        public bool HasExited { get { return _process.HasExited; } }
        public bool HasProcessControl { get { return true; } }
        public int ProcessID { get { return _process.Id; } }

        public IDirectoryPath WorkingDirectory
        {
            get { return Global.Core.FileSystem.PathFactory.CreateDirectoryPath(_process.StartInfo.WorkingDirectory); }
            set { _process.StartInfo.WorkingDirectory = value == null ? "" : value.ToString(); }
        }

        public StreamReader StandardError { get { return _process.StandardError; } }
        public StreamReader StandardOutput { get { return _process.StandardOutput; } }
        public StreamWriter StandardInput { get { return _process.StandardInput; } }

        public void Kill() { _process.Kill(); }
        public void Start() { _process.Start(); }
        public void WaitForExit() { _process.WaitForExit(); }
        /// <summary>
        /// The timeout is in milliseconds. The result of Process.WaitForExit is dropped, so callers
        /// read HasExited to learn whether the process ended in time.
        /// </summary>
        public void WaitForExit(int timeout) { _process.WaitForExit(timeout); }

        public event ProcessFinished Finished;
        public event ProcessInputRequired InputRequired;
    }
}
