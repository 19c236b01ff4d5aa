/*
 * Signals that a workspace cannot be accessed and carries its path as a string; the IPath overload
 * stores RawPath. No message is passed to the base Exception, so Message keeps its default text.
 */
using GARDETOR.Common.Core.FileSystem;
using System;

namespace GARDETOR.Common.Core.Data
{
    public class WorkspaceNotAccessibleException : Exception
    {
        private string _workspacePath;
        public string WorkspacePath
        {
            get
            {
                return this._workspacePath;
            }
        }

        public WorkspaceNotAccessibleException(IPath workspacePath)
        {
            // A null IPath throws NullReferenceException here.
            this._workspacePath = workspacePath.RawPath;
        }

        public WorkspaceNotAccessibleException(String workspacePath)
        {
            this._workspacePath = workspacePath;
        }
    }
}
