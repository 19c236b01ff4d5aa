/*
 * Timeline navigator over reports of type T, with ShowReportManager and an OnShowReportManager
 * event whose handlers receive a T.
 */
using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Core.Report
{
    public interface IReportManager<T> : ITimelineNavigator<T>
        where T : IReport
    {        
        void ShowReportManager();
        event ShowReportManagerDelegate<T> OnShowReportManager;
    }
}
