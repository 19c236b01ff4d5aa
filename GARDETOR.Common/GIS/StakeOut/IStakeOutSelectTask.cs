using GARDETOR.Common.Core.TaskManagement;
using GARDETOR.Common.GIS.Cartography;

namespace GARDETOR.Common.GIS.StakeOut
{
    /// <summary>
    /// The stakeout select task.
    /// </summary>
    public interface IStakeOutSelectTask : IAsyncTask
    {
        /// <summary>
        /// Gets the selected vertex.
        /// </summary>
        IMapFeaturePickerResult SelectedVertex { get; }
    }
}
