namespace GARDETOR.Common.Core.TaskManagement
{
    /// <summary>
    /// Values are explicit, so a stored or passed-on number keeps its meaning if members are
    /// reordered.
    /// </summary>
    public enum TaskResultType
    {
        canceled = 0,
        successful = 1,
        unsuccessful = 2
    }
}
