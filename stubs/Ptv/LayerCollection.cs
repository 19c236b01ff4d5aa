// Stand-in for Ptv.XServer.Controls.Map.LayerCollection: the layers of a map, drawn in their order (the first at the
// bottom).
using System.Collections.ObjectModel;
using Ptv.XServer.Controls.Map.Layers;

namespace Ptv.XServer.Controls.Map
{
    /// <summary>
    /// The layers of a map; the map shows each layer added and stops showing a layer removed.
    /// </summary>
    public class LayerCollection : ObservableCollection<ILayer>
    {
    }
}
