/*
 * Describes one map: its coordinate system, extents and layer trees. It keeps collections of
 * layers designated for editing, selection, snapping, the info tool and geo-operation tasks, along
 * with layers that currently have an edit session or selected features. It owns one sketch layer
 * per basic geometry type and the optional Position100 geometry and image layers. Row events come
 * as cancelable "-ing" and completed "-ed" pairs, and further events report map load, selection
 * and sketch-layer changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.FileSystem;
using GARDETOR.Common.Core.TaskManagement;
using GARDETOR.Common.Database;
using GARDETOR.Common.GIS.CoordinateSystem;
using GARDETOR.Common.GIS.Data;
using GARDETOR.Common.GIS.Geometry;
using GARDETOR.Common.GIS.GeoOperation;
using GARDETOR.Common.GIS.Media.Symbolization;

namespace GARDETOR.Common.GIS.Cartography
{
    public interface IMap : IBusyIndicating
    {
        // Properties

        ICoordinateSystem CoordinateSystem
        {
            get;
            set;
        }
        IEnvelope Extent
        {
            get;
        }
        IEnvelope ExtentInitial
        {
            get;
            set;
        }
        ILayerCollection Layers
        {
            get;
        }
        /// <summary>
        /// Layers keeps the layer tree as added, and LayersFlat gives the same map's layers as one
        /// flat collection.
        /// </summary>
        ILayerCollection LayersFlat
        {
            get;
        }
        /// <summary>
        /// Designated collections are read-only references; layers are added to or taken from them
        /// through ILayerCollection.
        /// </summary>
        ILayerCollection LayersDesignatedForEditSession
        {
            get;
        }
        ILayerCollection LayersDesignatedForSelection
        {
            get;
        }
        ILayerCollection LayersDesignatedForSnapping
        {
            get;
        }
        ILayerCollection LayersDesignatedForInfoTool
        {
            get;
        }
        /// <summary>
        /// Keyed by task type, so each geo-operation task has its own layers to work on and a
        /// separate collection for its results.
        /// </summary>
        Dictionary<GeoOperationTaskType, ILayerCollection> LayersDesignatedForGeoOperationTasks
        {
            get;
        }
        Dictionary<GeoOperationTaskType, ILayerCollection> LayersDesignatedForGeoOperationTaskResults
        {
            get;
        }
        /// <summary>
        /// Filled by SetPosition100GeometryLayer and emptied by RemovePosition100GeometryLayer; the
        /// image layer works the same way.
        /// </summary>
        IFeatureLayer LayerPosition100Geometry
        {
            get;
        }
        IFeatureLayer LayerPosition100Image
        {
            get;
        }
        ILayerCollection LayersWithActiveEditSession
        {
            get;
        }
        ILayerCollection LayersWithSelectedFeatures
        {
            get;
        }
        String Name
        {
            get;
            set;
        }
        IPropertySet Properties
        {
            get;
            set;
        }
        IDataTableViewManagerCollection StandaloneTables
        {
            get;
        }


        // Methods

        ILayer AddLayer (IFilePath layerFilePath);
        ILayer AddLayer (IDataset dataset);
        ILayerCollection AddLayers (IEnumerable layerFilePaths);
        ILayerCollection AddLayers (IWorkspaceGIS workspace);
        void ClearSelection ();
        /// <summary>
        /// Dispose is declared here directly, as the interface does not inherit IDisposable.
        /// </summary>
        void Dispose ();
        void DrawGeometry (IGeometry geometry, ISymbol symbol);
        void DrawText (String text, ISymbolText textSymbol);
        Boolean GetLayerVisibility (ILayer layer);
        /// <summary>
        /// Sketch layers are kept per basic geometry type; SetSketchLayer changes one and the
        /// change is reported through SketchLayerChanged.
        /// </summary>
        IFeatureLayer GetSketchLayer (BasicGeometryType basicGeometryType);
        void HideLayers (List<ILayer> layers);
        void RemovePosition100GeometryLayer ();
        void RemovePosition100ImageLayer ();
        /// <summary>
        /// Builds the layer from the named dataset in the given workspace and returns it, which is
        /// the layer LayerPosition100Geometry then exposes.
        /// </summary>
        IFeatureLayer SetPosition100GeometryLayer (IWorkspaceGIS workspace, String position100GeometryDatasetName);
        IFeatureLayer SetPosition100ImageLayer (IWorkspaceGIS workspace, String position100ImageDatasetName);
        void SetSketchLayer (BasicGeometryType basicGeometryType, IFeatureLayer featureLayer);
        void ShowLayers (List<ILayer> layers);

        
        // Events
       
        event RowAdded RowAdded;
        /// <summary>
        /// Row events come in pairs: the "-ing" events get cancelable arguments before the change,
        /// and the "-ed" events follow it.
        /// </summary>
        event RowAdding RowAdding;
        event RowChanged RowChanged;
        event RowChanging RowChanging;
        event RowDeleted RowDeleted;
        event RowDeleting RowDeleting;
        event MapLoaded OnMapLoaded;
        event SelectionChanged OnSelectionChanged;
        event MapSketchLayerChanged SketchLayerChanged;
    }
}
