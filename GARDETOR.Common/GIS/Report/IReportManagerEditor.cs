using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Report;
using GARDETOR.Common.GIS.Cartography;
using GARDETOR.Common.GIS.Geometry;

namespace GARDETOR.Common.GIS.Report
{
    /// <summary>
    /// Representing a report manager for editor reports.
    /// </summary>
    public interface IReportManagerEditor : IReportManager<IReportEditor>, ITimelineNavigator<IReportEditor>
    {
        /// <summary>
        /// Creates a report out of a validation result and adds it to the manager.
        /// </summary>
        /// <param name="featureSketchValidationResult">The feature sketch validation result to create the report.</param>
        /// <returns>The created report.</returns>
        IReportEditor CreateReport(IFeatureSketchValidationResult featureSketchValidationResult);

        /// <summary>
        /// Creates a notification on creation of the feature sketch.
        /// </summary>
        /// <param name="featureSketch">The feature sketch.</param>
        void CreateNotificationOnCreate(IFeatureSketch featureSketch);

        /// <summary>
        /// Creates a notification when a sketch have been finished.
        /// </summary>
        /// <param name="report">The total information of the current report to put it in a notification.</param>
        void CreateNotificationOnFinish(IReportEditor report);

        /// <summary>
        /// Creates a notification when the sketch geometry is validated.
        /// </summary>
        /// <param name="featureSketch">The feature sketch.</param>
        /// <param name="geometryValidatorResult">The result of the geometry validation.</param>
        void CreateNotificationOnGeometryValidatorResult(IFeatureSketch featureSketch, IGeometryValidatorResult geometryValidatorResult);

        /// <summary>
        /// Removes an editor report corresponding to the feature sketch.
        /// </summary>
        /// <param name="featureSketch">The feature sketch.</param>
        void RemoveReport(IFeatureSketch featureSketch);
    }
}
