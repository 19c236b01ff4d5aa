/*
 * Describes a feature that is being edited. It is itself an IFeature and row, so its attributes
 * and geometry are read and written as on any feature. It carries its own numeric ID and a
 * settable name, and it refers to two layers: the target FeatureLayer and a separate
 * FeatureLayerSketch. Three events report changes to attributes, geometry and auxiliary data.
 */
using System;
using GARDETOR.Common.Core;
using GARDETOR.Common.Database;
using GARDETOR.Common.GIS.Data;
using GARDETOR.Common.GIS.Geometry;
using GARDETOR.Common.GIS.Media.Symbolization;

namespace GARDETOR.Common.GIS.Cartography
{
    public interface IFeatureSketch : IFeature, IRow, IDataRow
    {
        // Properties

        Int64 FeatureSketchID
        {
            get;
        }
        String FeatureSketchName
        {
            get;
            set;
        }
        IFeatureLayer FeatureLayer
        {
            get;
        }
        IFeatureLayer FeatureLayerSketch
        {
            get;
        }
        /// <summary>
        /// IsNew separates a sketch for a feature still to be created from one that edits an
        /// existing feature.
        /// </summary>
        Boolean IsNew
        {
            get;
        }


        // Events

        event FeatureSketchAttributeValueChanged AttributeValueChanged;
        /// <summary>
        /// Handlers receive both the new and the old geometry, so they can compare them or restore
        /// the old one.
        /// </summary>
        event FeatureSketchGeometryChanged GeometryChanged;
        event FeatureSketchAuxiliaryDataChanged AuxiliaryDataChanged;
    }
}
