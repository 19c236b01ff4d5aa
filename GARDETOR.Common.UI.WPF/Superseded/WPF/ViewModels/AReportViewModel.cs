/*
 * Report view model that copies the report's DisplayName once, at construction. Later changes to
 * the report are not reflected, and the report itself is not kept.
 */
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Report;

namespace GARDETOR.Common.UI.WPF.ViewModels
{
    public class AReportViewModel : APropertyViewModelCollectionViewModel
    {
        public AReportViewModel(IBasicFrame basicFrame, IReport report) : base(basicFrame)
        {
            this.DisplayName = report.DisplayName;
        }
        public string DisplayName { get; }
    }
}
