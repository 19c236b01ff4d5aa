using GARDETOR.Common.Core.Report;

namespace GARDETOR.Common.GIS.Report
{
    /// <summary>
    /// Representing a central report manager for all GIS related reports.
    /// </summary>
    public interface IGISReportCenter : IReportCenter
    {
        #region Properties

        /// <summary>
        /// Gets the identification report manager.
        /// </summary>
        IReportManagerIdentification Identification { get; }

        /// <summary>
        /// Gets the measurement report manager.
        /// </summary>
        IReportManagerMeasurement Measurement { get; }

        /// <summary>
        /// Gets the editor report manager.
        /// </summary>
        IReportManagerEditor Editor { get; }

        /// <summary>
        /// Gets the Gnss report manager.
        /// </summary>
        IReportManagerGnss Gnss { get; }

        #endregion
    }
}
