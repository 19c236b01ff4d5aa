/*
 * Timeline navigator view model for reports that also exposes the current report's timestamp as
 * text, refreshed on the navigator's CurrentChanged event.
 */
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Report;

namespace GARDETOR.Common.UI.WPF.ViewModels
{
    public class ATimelineNavigatorReportViewModel<T> : ATimelineNavigatorViewModel<T> where T : IReport
    {
        public ATimelineNavigatorReportViewModel(IBasicFrame basicFrame, ITimelineNavigator<T> timeLineNavigator, bool activateAddedItemAsCurrent) : base(basicFrame, timeLineNavigator, activateAddedItemAsCurrent) { timeLineNavigator.CurrentChanged += new TimelineNavigatorCurrentChanged<T>(TimeLineNavigator_CurrentChanged); }
        private void TimeLineNavigator_CurrentChanged(ITimelineNavigator<T> sender, T current)
        {
            // A null current report yields an empty string; otherwise PrintHelper formats the
            // report's TimeStamp.
            this.CurrentViewLabelTimeStamp = current == null ? "" : PrintHelper.DateTimeToString(current.TimeStamp);
            this.FirePropertyChanged("CurrentViewLabelTimeStamp");
        }
        public string CurrentViewLabelTimeStamp { get; private set; }
    }
}
