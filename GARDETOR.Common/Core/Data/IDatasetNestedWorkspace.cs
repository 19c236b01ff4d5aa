namespace GARDETOR.Common.Core.Data
{
    /// <summary>
    /// A dataset that is also the workspace of nested datasets.
    /// </summary>
    public interface IDatasetNestedWorkspace : IWorkspace, IDataset
    {
    }
}
