/*
 * Handler signature for ICommand.Executing that passes EventArgsCancelable rather than plain
 * EventArgs.
 */
using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Core.TaskManagement
{
    public delegate void CommandExecuting(ICommand sender, EventArgsCancelable e);
}
