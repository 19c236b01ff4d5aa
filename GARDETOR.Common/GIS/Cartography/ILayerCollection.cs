/*
 * Ordered, indexed collection of layers with a combined extent. It offers add, remove, clear,
 * reorder, lookups by geometry type, by layer type or by ID, and bulk mode. Events report added or
 * removed layers, changed layer properties and changes to the collection.
 */
using System;
using System.Collections;
using GARDETOR.Common.Core.Media;
using GARDETOR.Common.GIS.Geometry;
using GARDETOR.Common.GIS.Media.Symbolization;

namespace GARDETOR.Common.GIS.Cartography
{
    public interface ILayerCollection : IEnumerable
    {
        // Properties
        
        Int32 Count
        {
            get;
        }
        IEnvelope Extent
        {
            get;
        }
        ILayer this[Int32 index]
        {
            get;
        }


        // Methods

        void Add (ILayer layer);
        /// <summary>
        /// Called as a start/stop pair around a batch of changes, with BulkModeStop ending what
        /// BulkModeStart began.
        /// </summary>
        void BulkModeStart ();
        void BulkModeStop ();
        void Clear ();
        Boolean Contains (ILayer layer);
        /// <summary>
        /// Lookups by geometry type or by layer type return a sub-collection, while lookup by ID
        /// returns a single layer.
        /// </summary>
        ILayerCollection Find (BasicGeometryType basicGeometryType);
        ILayerCollection Find (Type typeOfLayer);
        ILayer Find (String id);
        Int32 IndexOf (ILayer layer);
        /// <summary>
        /// Moves a layer that is already in the collection to a new position, which IndexOf then
        /// reports.
        /// </summary>
        void MoveToIndex (ILayer layer, Int32 newIndex);
        void Remove (ILayer layer);


        // Events

        event LayerAdded OnLayerAdded;
        event LayerPropertiesChanged OnLayerPropertiesChanged;
        event LayerRemoved OnLayerRemoved;
        event LayerCollectionChanged Changed;
    }
}
