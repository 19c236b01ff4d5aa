using ESRI.ArcGIS.Framework;

// Stand-in for ArcObjects (ESRI.ArcGIS.Editor): the editor extension, the hook an add-in gets when it is
// loaded by the editor instead of by ArcMap.
namespace ESRI.ArcGIS.Editor
{
    /// <summary>
    /// The editor extension.
    /// </summary>
    public interface IEditor
    {
        /// <summary>
        /// The application the editor belongs to.
        /// </summary>
        IApplication Parent { get; }
    }
}
