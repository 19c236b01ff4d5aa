// Stand-in for Ptv.XServer.Controls.Map.Layers.ILayer: a layer of the map.
namespace Ptv.XServer.Controls.Map.Layers
{
    /// <summary>
    /// A layer of the map.
    /// </summary>
    public interface ILayer
    {
    }
}
