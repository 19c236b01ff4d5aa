/*
 * Result of validating one feature sketch. It links the sketch to the outcomes of its row-data,
 * geometry and topology validation, and gives an overall IsValid flag.
 */
using System;
using GARDETOR.Common.Database.Data.Validation;
using GARDETOR.Common.GIS.Geometry;

namespace GARDETOR.Common.GIS.Cartography
{
    public interface IFeatureSketchValidationResult
    {
        // Properties

        IFeatureSketch ValidatedFeatureSketch
        {
            get;
        }
        /// <summary>
        /// Overall verdict; the three separate results tell which kind of check produced it.
        /// </summary>
        Boolean IsValid
        {
            get;
        }
        IRowDataValidatorResult RowDataValidationResult
        {
            get;
        }
        IGeometryValidatorResult GeometryValidationResult
        {
            get;
        }
        ITopologyValidatorResult TopologyValidationResult
        {
            get;
        }
    }
}
