/*
 * Generic handler signature that receives one element of type T.
 */
namespace GARDETOR.Common.Core.Report
{
    public delegate void ShowReportManagerDelegate<T>(T element);
}
