/*
 * Button view model that adds a Headline text, set to the placeholder "Headline" by the
 * constructor; the property raises no change notification.
 */
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Report;
using GARDETOR.Common.UI.ViewModels;

namespace GARDETOR.Common.UI.WPF.ViewModels
{
    public class ATileButtonViewModel : AButtonViewModel
    {
        public ATileButtonViewModel(IBasicFrame basicFrame) : base(basicFrame)
        {
            Headline = "Headline";
        }


        public string Headline { get; set; }
    }
}
