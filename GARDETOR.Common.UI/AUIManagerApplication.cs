using GARDETOR.Common.UI.ViewModels;

namespace GARDETOR.Common.UI
{
    /// <summary>
    /// Application UI manager.
    /// </summary>
    public abstract class AUIManagerApplication : IUIManagerApplication
    {
        /// <summary>
        /// Finds view model by it's identifier.
        /// </summary>
        /// <param name="id">ID of view model to be found.</param>
        /// <returns>Found view model, or null if not found.</returns>
        public abstract IViewModel FindViewModelByID(string id);
    }
}
