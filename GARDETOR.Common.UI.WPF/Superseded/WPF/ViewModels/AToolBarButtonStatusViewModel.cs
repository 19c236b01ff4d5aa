/*
 * Toolbar button carrying a status colour brush; it is enabled on construction.
 */
using System.Windows.Media;
using GARDETOR.Common.Core;

namespace GARDETOR.Common.UI.WPF.ViewModels
{
    public class AToolBarButtonStatusViewModel : AToolBarButtonViewModel
    {
        protected Brush _statusColorBrush;
        protected Brush _statusColorBrushDisabled = new SolidColorBrush(Colors.Transparent);
        public AToolBarButtonStatusViewModel(IBasicFrame basicFrame) : base(basicFrame)
        {
            this.IsEnabled = true;
        }
        public virtual Brush StatusColorBrush
        {
            get
            {
                // An unset brush falls back to the transparent disabled brush on first read, and
                // that brush is then stored as the current one.
                if (_statusColorBrush == null)
                {
                    _statusColorBrush = _statusColorBrushDisabled;
                }
                return _statusColorBrush;
            }
            set
            {
                // An equal brush is ignored. While no brush is stored, any value, including null,
                // is assigned and announced.
                if (_statusColorBrush != null && _statusColorBrush.Equals(value))
                    return;
                _statusColorBrush = value;
                this.FirePropertyChanged("StatusColorBrush");
            }
        }
    }
}
