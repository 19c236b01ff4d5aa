/*
 * Property collection view model for one report. Its DisplayName is copied from the report once,
 * at construction, so later renames of the report are not shown.
 */
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Report;
using GARDETOR.Common.UI.ViewModels;

namespace GARDETOR.Common.UI.WPF.ViewModels
{
    public class AReportViewModel : APropertyViewModelCollectionViewModel
    {
        #region Constructors

        public AReportViewModel(IBasicFrame basicFrame, IReport report)
            : base(basicFrame)
        {
            DisplayName = report.DisplayName;
        }

        #endregion

        #region Properties

        public string DisplayName { get; }

        #endregion
    }
}
