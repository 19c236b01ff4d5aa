namespace GARDETOR.Common.Core.TaskManagement
{
    /// <summary>
    /// A process started through the shell, without access to its streams.
    /// </summary>
    public interface IProcessShell : IProcess
    {
    }
}
