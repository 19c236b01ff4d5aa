// Stand-in for ArcObjects (ESRI.ArcGIS.esriSystem): the unique identifier object that names a class or an
// extension, and the extension interface that IApplication.FindExtensionByCLSID returns.
namespace ESRI.ArcGIS.esriSystem
{
    /// <summary>
    /// Unique identifier of a class or an extension; Value holds its id (a GUID or a ProgID string).
    /// </summary>
    public interface UID
    {
        object Value { get; set; }
    }

    /// <summary>
    /// Keeps the id it is given.
    /// </summary>
    public class UIDClass : UID
    {
        public object Value { get; set; }
    }

    /// <summary>
    /// An extension of the application, as found by IApplication.FindExtensionByCLSID.
    /// </summary>
    public interface IExtension
    {
    }
}
