/*
 * Coordinates the feature sketches of a map. Sketches are started with Create for new features or
 * Edit for existing ones. One of them is the CurrentFeatureSketch, and it is checked through the
 * row, geometry and topology validators. Each sketch ends with Finish or Cancel. Events report the
 * lifecycle (created, finishing, finished, canceled, closed) and changes to the current sketch,
 * its validity, the sketch list, the Enabled flag and the manager state.
 */
using System;
using System.Collections.Generic;
using GARDETOR.Common.Database;
using GARDETOR.Common.Database.Data.Validation;
using GARDETOR.Common.GIS.Data;
using GARDETOR.Common.GIS.Geometry;

namespace GARDETOR.Common.GIS.Cartography
{
    public interface IFeatureSketchManager
    {
        // Properties

        IFeatureSketch CurrentFeatureSketch
        {
            get;
            set;
        }
        Boolean Enabled
        {
            get;
        }
        IList<IFeatureSketch> FeatureSketches
        {
            get;
        }
        IGeometryValidator GeometryValidator
        {
            get;
        }
        IRowDataValidator RowDataValidator
        {
            get;
        }
        ILayerCollection SketchLayers
        {
            get;
        }
        ITopologyValidator TopologyValidator
        {
            get;
        }


        // Methods

        void Cancel ();
        /// <summary>
        /// The parameterless overload acts on no named sketch, while this overload names the sketch
        /// to cancel.
        /// </summary>
        void Cancel (IFeatureSketch featureSketch);
        void Create (IFeatureLayer featureLayer, IDataRowTemplate template);
        /// <summary>
        /// Unlike the shorter overload, this one lets the caller give the sketch ID and a starting
        /// geometry.
        /// </summary>
        void Create (Int64 featureSketchID, IFeatureLayer featureLayer, IDataRowTemplate template, IGeometry geometry);
        /// <summary>
        /// Starts editing an existing feature of the given layer instead of creating a new one.
        /// </summary>
        void Edit (IFeature feature, IFeatureLayer featureLayer);
        /// <summary>
        /// Finish takes no argument, unlike Cancel, which has an overload that names a sketch.
        /// </summary>
        void Finish ();
        /// <summary>
        /// Returns one result that holds the row, geometry and topology validation outcomes next to
        /// an overall IsValid flag.
        /// </summary>
        IFeatureSketchValidationResult ValidateCurrentSketch ();
        /// <summary>
        /// Answers for a given sketch whether it counts as a system sketch.
        /// </summary>
        Boolean IsSystemFeatureSketch (IFeatureSketch featureSketch);


        // Events

        event FeatureSketchManagerCurrentFeatureSketchChanged CurrentFeatureSketchChanged;
        event FeatureSketchManagerCurrentFeatureSketchIsValidChanged CurrentFeatureSketchIsValidChanged;
        event FeatureSketchManagerEnabledChanged EnabledChanged;
        event FeatureSketchManagerFeatureSketchesChanged FeatureSketchesChanged;

        /// <summary>
        /// Lifecycle events; FeatureSketchFinishing hands over an event-args object, while
        /// FeatureSketchFinished also passes the resulting feature.
        /// </summary>
        event FeatureSketchManagerFeatureSketchCanceled FeatureSketchCanceled;
        event FeatureSketchManagerFeatureSketchClosed FeatureSketchClosed;
        event FeatureSketchManagerFeatureSketchCreated FeatureSketchCreated;
        event FeatureSketchManagerFeatureSketchFinished FeatureSketchFinished;
        event FeatureSketchManagerFeatureSketchFinishing FeatureSketchFinishing;
        event FeatureSketchManagerStateChanged FeatureSketchManagerStateChanged;
    }
}
