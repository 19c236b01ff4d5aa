using GARDETOR.Common.Core.FileSystem;
using GARDETOR.Common.Core.Media;
using GARDETOR.Common.GIS.Data;
using GARDETOR.Common.GIS.Geometry;
using System.Collections.Generic;

namespace GARDETOR.Common.GIS.Media
{
    /// <summary>
    /// Definition of auxiliary data of an image.
    /// </summary>
    public interface IImageAuxiliaryData
    {
        /// <summary>
        /// Location defined by point geometry.
        /// </summary>
        IPoint Location
        {
            // Read-only: with no setter here, the image location can only be supplied when the
            // image is added through IImageManager.AddImage.
            get; 
        }
        /// <summary>
        /// Defines the path of the file.
        /// </summary>
        IFilePath Path
        {
            // Path of the image file, as matched against the imagePath that
            // IImageManager.GetImageAuxiliaryData looks up.
            get;
        }
        /// <summary>
        /// Defines the description of the image.
        /// </summary>
        string Description
        {
            // The interface does not say whether the description may be null or empty, so callers
            // should handle both.
            get;
        }

        /// <summary>
        /// Defines the date and time the image was taken.
        /// </summary>
        System.DateTime Time
        {
            // DateTime is a value type, so this is never null; the interface does not fix whether
            // it is local or UTC time.
            get;
        }
    }

    /// <summary>
    /// Represents a collection of ImageAuxiliaryData.
    /// </summary>
    public interface IImageAuxiliaryDataCollection : IEnumerable<IImageAuxiliaryData>
    {
        #region Properties

        /// <summary>
        /// Number of Elements in the ImageAuxiliaryDataCollection
        /// </summary>
        int Count
        {
            // Int32 count of the entries produced by enumeration; zero means the feature has no
            // image auxiliary data to serialize.
            get;
        }

        #endregion
    }

    /// <summary>
    /// Serialization interface for ImageAuxiliaryData.
    /// </summary>
    public interface IImageAuxiliaryDataSerializer
    {
        #region Methods

        /// <summary>
        /// Reverts changes to the feature.
        /// </summary>
        /// <param name="imageAuxiliaryDataCollection">Collection of ImageAuxiliaryData.</param>
        /// <param name="feature">Feature for serializing the ImageAuxilaryData onto.</param>
        void RevertChanges(IImageAuxiliaryDataCollection imageAuxiliaryDataCollection, IFeature feature);

        /// <summary>
        /// Serializes image auxiliary data.
        /// </summary>
        /// <param name="imageAuxiliaryDataCollection">Collection of ImageAuxiliaryData.</param>
        /// <param name="feature">Feature for serializing the ImageAuxilaryData onto.</param>
        void Serialize(IImageAuxiliaryDataCollection imageAuxiliaryDataCollection, IFeature feature);

        /// <summary>
        /// Deserializes image auxiliary data.
        /// </summary>
        /// <param name="feature">Feature containing the image auxiliary data to deserialize.</param>
        /// <returns>List of image auxiliary data.</returns>
        IList<IImageAuxiliaryData> Deserialize(IFeature feature);

        #endregion
    }

    /// <summary>
    /// Interface for the ImageManager for handling images on IFeature.
    /// </summary>
    public interface IImageManager
    {
        #region Properties

        /// <summary>
        /// True, if the image managing is available.
        /// </summary>
        bool IsImageFunctionalityAvailable
        {
            // Only a getter, with no change event, so callers read this flag when they need it
            // instead of being told when it changes.
            get;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Add an image to feature.
        /// </summary>
        /// <param name="feature">The feature to attach the image.</param>
        /// <param name="location">The location of the image to add.</param>
        /// <param name="image">The image to add.</param>
        void AddImage(IFeature feature, IPoint location, IImageFile image);

        /// <summary>
        /// Removes the image of feature.
        /// </summary>
        /// <param name="feature">The feature whith attached images.</param>
        /// <param name="imageAuxiliaryData">The auxiliary data to the image to remove.</param>
        void RemoveImage(IFeature feature, IImageAuxiliaryData imageAuxiliaryData);

        /// <summary>
        /// Gets the image auxiliary data of an image of feature.
        /// </summary>
        /// <param name="feature">The feature with attached images.</param>
        /// <param name="imagePath">The path to the image.</param>
        /// <returns>Auxiliary data to the image or null if there is no auxiliary data avaliable.</returns>
        IImageAuxiliaryData GetImageAuxiliaryData(IFeature feature, IFilePath imagePath);

        /// <summary>
        /// Gets images of a feature.
        /// </summary>
        /// <param name="feature">The feature with attached images.</param>
        /// <returns>List of found images for the feature.</returns>
        IList<IImageFile> GetImageFiles(IFeature feature);

        /// <summary>
        /// Deletes the image file and the corresponding auxiliary data.
        /// </summary>
        /// <param name="imageAuxiliaryData">The auxiliary data to the image file to delete.</param>
        void DeleteImageFile(IImageAuxiliaryData imageAuxiliaryData);

        /// <summary>
        /// Saves a image to file.
        /// </summary>
        /// <param name="image">The image to save.</param>
        /// <returns>The saved image file or null if error occured.</returns>
        IImageFile SaveImageFile(IImage image);
        #endregion
    }
}
