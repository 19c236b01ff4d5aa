using GARDETOR.Common.Core.Report;
using GARDETOR.Common.Database.Data.Validation;
using GARDETOR.Common.GIS.Cartography;
using GARDETOR.Common.GIS.Geometry;

namespace GARDETOR.Common.GIS.Report
{
    /// <summary>
    /// Representing a editor report.
    /// </summary>
    public interface IReportEditor : IReport
    {
        #region Properties

        /// <summary>
        /// Gets the feature sketch.
        /// </summary>
        IFeatureSketch FeatureSketch { get; }

        /// <summary>
        /// Gets the geometry of the sketch.
        /// </summary>
        IGeometry Geometry { get; }

        /// <summary>
        /// Gets a boolean value which indicates that the report is
        /// valid which means that the feature sketch has the correct
        /// geometry and fulfilled data validation.
        /// </summary>
        bool IsValid { get; }

        /// <summary>
        /// Gets the data validation result.
        /// </summary>
        IRowDataValidatorResult RowDataValidationResult { get; }

        /// <summary>
        /// Gets the geometry validation result.
        /// </summary>
        IGeometryValidatorResult GeometryValidationResult { get; }

        /// <summary>
        /// Gets the topology validation result.
        /// </summary>
        ITopologyValidatorResult TopologyValidationResult { get; }
        #endregion
    }
}
