namespace GARDETOR.Common.Core.Report
{
    /// <summary>
    /// Central access to the reports of an application.
    /// </summary>
    public interface IReportCenter
    {
    }
}
