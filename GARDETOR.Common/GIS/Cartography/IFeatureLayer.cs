/*
 * Describes a map layer backed by a feature table. It adds to ILayer and IDataTableViewManager the
 * basic geometry type, a read-only edit-session flag with a change event, and an optional filter
 * geometry. It also adds snapping settings, the extent of the selected features and selection by
 * envelope.
 */
using System;
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Database;
using GARDETOR.Common.Database.Schema;
using GARDETOR.Common.GIS.Data;
using GARDETOR.Common.GIS.Geometry;
using GARDETOR.Common.GIS.Media.Symbolization;


namespace GARDETOR.Common.GIS.Cartography
{
    public interface IFeatureLayer : ILayer, IDataTableViewManager
    {
        // Properties

        BasicGeometryType BasicGeometryType
        {
            get;
        }
        Boolean EditSessionActive
        {
            get;
        }
        IFeatureTable FeatureTable
        {
            get;
        }
        IGeometry FilterGeometry
        {
            get;
            set;
        }
        /// <summary>
        /// Redeclares the Name that ILayer also declares, with the same IProperty&lt;String&gt;
        /// type, so that both views of the layer give one name object.
        /// </summary>
        IProperty<String> Name
        {
            get;
        }
        IEnvelope SelectedFeaturesExtent
        {
            get;
        }
        Boolean SnappingEnabled
        {
            get;
            set;
        }
        /// <summary>
        /// SnappingMode is a flags enum, so one value can combine modes, for example Vertex | Edge
        /// = 3.
        /// </summary>
        SnappingMode SnappingMode
        {
            get;
            set;
        }
        Int32 SnappingTolerance
        {
            get;
            set;
        }


        // Methods

        void SelectRows (IEnvelope envelope);


        // Events

        event FeatureLayerEditSessionActiveChanged EditSessionActiveChanged;
    }
}
