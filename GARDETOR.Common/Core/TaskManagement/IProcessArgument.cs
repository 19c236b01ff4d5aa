using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Core.TaskManagement
{
    /// <summary>
    /// An argument given to a process on its command line.
    /// </summary>
    public interface IProcessArgument : IProperty
    {
    }
}
