// Stand-in for ArcGIS.Desktop.Mapping.Map of the ArcGIS Pro SDK: a map keeps its layers, in the
// order they were added. LayerFactory adds layers; the add-in removes them.
using System.Collections.Generic;

namespace ArcGIS.Desktop.Mapping
{
    /// <summary>
    /// A map with its layers (stand-in).
    /// </summary>
    public class Map
    {
        #region Fields

        private readonly List<Layer> _layers = new List<Layer>();

        #endregion Fields

        #region Construction

        internal Map()
        {
        }

        #endregion Construction

        #region Methods

        /// <summary>
        /// Removes the layer from the map.
        /// </summary>
        public void RemoveLayer(Layer layer)
        {
            lock (_layers)
            {
                _layers.Remove(layer);
            }
        }

        /// <summary>
        /// Adds a layer to the map.
        /// </summary>
        internal void AddLayer(Layer layer)
        {
            lock (_layers)
            {
                _layers.Add(layer);
            }
        }

        /// <summary>
        /// The layers of the map at the time of the call.
        /// </summary>
        internal Layer[] GetLayers()
        {
            lock (_layers)
            {
                return _layers.ToArray();
            }
        }

        #endregion Methods
    }
}
