/*
 * Extends the timeline navigator view model for report items by exposing the current report's time
 * stamp as formatted text. The extra handler is attached after the base constructor's handlers, so
 * it runs after the base has switched the current view.
 */
#region Using Directives

using System.Windows;
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Print;
using GARDETOR.Common.Core.Report;

#endregion

namespace GARDETOR.Common.UI.WPF.ViewModels
{
    public class ATimelineNavigatorReportViewModel<T> : ATimelineNavigatorViewModel<T> where T : IReport
    {
        public ATimelineNavigatorReportViewModel(IBasicFrame basicFrame, ITimelineNavigator<T> timeLineNavigator, bool activateAddedItemAsCurrent) : base(basicFrame, timeLineNavigator, activateAddedItemAsCurrent)
        {
            timeLineNavigator.CurrentChanged += TimeLineNavigator_CurrentChanged;
        }


        void TimeLineNavigator_CurrentChanged(ITimelineNavigator<T> sender, T current)
        {
            // A null current item, as when the timeline is empty, yields an empty label instead of
            // a formatted date.
            CurrentViewLabelTimeStamp = current == null ? "" : PrintHelper.DateTimeToString(current.TimeStamp, DateTimeRepresentation.DateTimeFullLongTime);
            FirePropertyChanged("CurrentViewLabelTimeStamp");
        }


        public string CurrentViewLabelTimeStamp { get; private set; }
    }
}
