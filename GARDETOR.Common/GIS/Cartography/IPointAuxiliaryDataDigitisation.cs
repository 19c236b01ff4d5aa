/*
 * Geometry auxiliary data for a digitised point, saying whether it was snapped and giving its
 * snapping metadata.
 */
using System;
using GARDETOR.Common.GIS.Geometry;

namespace GARDETOR.Common.GIS.Cartography
{
    public interface IPointAuxiliaryDataDigitisation : IGeometryAuxiliaryData
    {
        // Properties

        Boolean IsSnapped
        {
            get;
        }
        ISnappingMetadata SnappingMetadata
        {
            get;
        }
    }
}
