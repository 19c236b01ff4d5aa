/*
 * Button view model whose label text always starts with a fixed prefix string and a space, placed
 * before whatever text is assigned.
 */
using GARDETOR.Common.Core;
using GARDETOR.Common.UI.ViewModels;
using System;

namespace GARDETOR.Common.UI.WPF.ViewModels
{
    public class AButtonIdentifyViewModel : AButtonViewModel
    {
        private String _labelShow = "\uE90D ";

        public AButtonIdentifyViewModel(IBasicFrame basicFrame)
            : base(basicFrame)
        {
        }

        public override String LabelText
        {
            get
            {
                return base.LabelText;
            }
            set
            {
                // The prefix is added on every set, so assigning the read-back value again adds it
                // a second time.
                base.LabelText = this._labelShow + value;
            }
        }
    }
}
