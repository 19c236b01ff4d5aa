/*
 * Feature auxiliary data holding an image collection, with Copy taking over values from another
 * instance.
 */
using GARDETOR.Common.GIS.Media;

namespace GARDETOR.Common.GIS.Data
{
    public interface IFeatureAuxiliaryData
    {
        // Properties

        IImageAuxiliaryDataCollection ImageAuxiliaryDataCollection
        {
            get;
        }


        // Methods

        void Copy (IFeatureAuxiliaryData toCopy);
    }
}
