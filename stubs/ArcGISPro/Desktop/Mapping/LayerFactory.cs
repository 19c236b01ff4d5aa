// Stand-in for ArcGIS.Desktop.Mapping.LayerFactory of the ArcGIS Pro SDK: creates a feature layer from
// a shapefile and adds it to the map. The layer is named after the file; its extent is read from the
// shapefile's main file header (100 bytes: file code 9994 big-endian at offset 0, the bounding box
// XMin, YMin, XMax, YMax as little-endian doubles at offsets 36 to 68).
using System;
using System.IO;

using ArcGIS.Core.Geometry;

namespace ArcGIS.Desktop.Mapping
{
    /// <summary>
    /// Creates layers (stand-in).
    /// </summary>
    public sealed class LayerFactory
    {
        #region Fields

        private const int ShapefileHeaderLength = 100;
        private const int ShapefileFileCode = 9994;

        #endregion Fields

        #region Construction

        private LayerFactory()
        {
        }

        #endregion Construction

        #region Properties

        /// <summary>
        /// The layer factory.
        /// </summary>
        public static LayerFactory Instance { get; } = new LayerFactory();

        #endregion Properties

        #region Methods

        /// <summary>
        /// Creates a feature layer from the shapefile at the URI and adds it to the map.
        /// </summary>
        public FeatureLayer CreateFeatureLayer(Uri uri, Map map)
        {
            string path = uri.LocalPath;
            FeatureLayer layer = new FeatureLayer(Path.GetFileNameWithoutExtension(path), uri, ReadShapefileExtent(path));
            map.AddLayer(layer);
            return layer;
        }

        /// <summary>
        /// Reads the bounding box from the header of a shapefile's main file.
        /// </summary>
        private static Envelope ReadShapefileExtent(string path)
        {
            byte[] header;
            using (BinaryReader reader = new BinaryReader(File.OpenRead(path)))
                header = reader.ReadBytes(ShapefileHeaderLength);

            int fileCode = header.Length < 4 ? 0 : (header[0] << 24) | (header[1] << 16) | (header[2] << 8) | header[3];
            if (header.Length < ShapefileHeaderLength || fileCode != ShapefileFileCode)
                throw new InvalidDataException($"{path} is not a shapefile.");

            using (BinaryReader reader = new BinaryReader(new MemoryStream(header, 36, 32)))
                return EnvelopeBuilder.CreateEnvelope(reader.ReadDouble(), reader.ReadDouble(), reader.ReadDouble(), reader.ReadDouble());
        }

        #endregion Methods
    }
}
