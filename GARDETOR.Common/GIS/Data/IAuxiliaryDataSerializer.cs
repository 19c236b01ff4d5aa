/*
 * Gives the geometry and image auxiliary-data serializers and checks whether a given feature is
 * valid to serialize.
 */
using System;
using GARDETOR.Common.GIS.Geometry;
using GARDETOR.Common.GIS.Media;

namespace GARDETOR.Common.GIS.Data
{
    public interface IAuxiliaryDataSerializer
    {
        // Properties
        
        IGeometryAuxiliaryDataSerializer GeometryAuxiliaryDataSerializer
        {
            get;
        }
        IImageAuxiliaryDataSerializer ImageAuxiliaryDataSerializer
        {
            get;
        }


        // Methods

        Boolean IsFeatureValidToSerialize (IFeature feature);
    }
}
