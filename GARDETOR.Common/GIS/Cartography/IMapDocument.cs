/*
 * Describes a map document. It holds its maps with one primary map, a title with a change event,
 * and workspaces for feature sketches and images. It also gives the Position100 geometry and image
 * datasets, and it can be saved in place, saved under a new path or copied.
 */
using System;
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.FileSystem;
using GARDETOR.Common.GIS.Data;

namespace GARDETOR.Common.GIS.Cartography
{
    public interface IMapDocument : IGISDocument, IBasic
    {
        // Properties

        IWorkspace FeatureSketchesWorkspace
        {
            get;
        }
        IWorkspace ImagesWorkspace
        {
            get;
        }
        IDataset Position100GeometryDataset
        {
            get;
        }
        IDataset Position100ImageDataset
        {
            get;
        }
        IMapCollection Maps
        {
            get;
        }
        IMap PrimaryMap
        {
            get;
        }
        String Title
        {
            get;
            set;
        }


        // Methods

        void Dispose ();
        /// <summary>
        /// Save writes to the document's current location, while the overload takes a new path.
        /// </summary>
        void Save ();
        void Save (IFilePath mapDocumentPath);
        /// <summary>
        /// Writes a copy to the given path.
        /// </summary>
        void SaveCopy (IFilePath mapDocumentPath);
        /// <summary>
        /// Removes a map from the document; Maps changes are reported through OnMapsChanged.
        /// </summary>
        void RemoveMap (IMap map);


        // Events

        event MapsChanged OnMapsChanged;
        event MapDocumentTitleChanged TitleChanged;
    }
}
