// Stand-in for ArcGIS.Desktop.Mapping.Layer of the ArcGIS Pro SDK: a layer knows its name, the file
// its data comes from and the extent of that data.
using System;

using ArcGIS.Core.Geometry;

namespace ArcGIS.Desktop.Mapping
{
    /// <summary>
    /// Base class of the layers of a map (stand-in).
    /// </summary>
    public abstract class Layer
    {
        #region Construction

        internal Layer(string name, Uri source, Envelope dataExtent)
        {
            Name = name;
            Source = source;
            DataExtent = dataExtent;
        }

        #endregion Construction

        #region Properties

        /// <summary>
        /// The name of the layer.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// The data source the layer was created from.
        /// </summary>
        internal Uri Source { get; }

        /// <summary>
        /// The extent of the layer's data.
        /// </summary>
        internal Envelope DataExtent { get; }

        #endregion Properties
    }
}
