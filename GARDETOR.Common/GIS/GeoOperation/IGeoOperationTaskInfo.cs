/*
 * Gives the name and description of one task kind, as the manager returns them.
 */
namespace GARDETOR.Common.GIS.GeoOperation
{
    public interface IGeoOperationTaskInfo
    {
        string Description { get; }
        string Name { get; }
        GeoOperationTaskType TaskType { get; }
    }
}
