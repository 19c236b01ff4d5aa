/*
 * Saves a map layout as an image file with a given name, output directory and image format.
 * SaveLayout is its single action, and events fire before the image is created, when its stream is
 * created and after the file is saved.
 */
using System;
using GARDETOR.Common.Core.FileSystem;
using GARDETOR.Common.Core.Media;

namespace GARDETOR.Common.GIS.Cartography
{
    public interface ILayoutManager
    {
        // Properties

        String FileName
        {
            get;
            set;
        }
        IDirectoryPath OutputDirectory
        {
            get;
            set;
        }
        ImageFormat ImageFormat
        {
            get;
            set;
        }

        
        // Methods

        void SaveLayout ();


        // Events

        event LayoutManagerCreateImage CreateImage;
        /// <summary>
        /// LayoutSaved passes the output file path, so handlers learn where the saved layout went.
        /// </summary>
        event LayoutManagerLayoutSaved LayoutSaved;
        event LayoutManagerPreCreateImage PreCreateImage;
    }
}
