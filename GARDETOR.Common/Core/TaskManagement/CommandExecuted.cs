/*
 * Handler signature for ICommand.Executed with the command and plain EventArgs.
 */
using System;
using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Core.TaskManagement
{
    public delegate void CommandExecuted(ICommand sender, EventArgs e);
}
