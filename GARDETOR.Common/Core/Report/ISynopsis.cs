namespace GARDETOR.Common.Core.Report
{
    /// <summary>
    /// A synopsis of a reported object.
    /// </summary>
    public interface ISynopsis
    {
    }
}
