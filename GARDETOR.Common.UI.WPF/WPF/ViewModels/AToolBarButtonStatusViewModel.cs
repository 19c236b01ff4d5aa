/*
 * Toolbar button that shows a status colour, enabled from construction. StatusColorBrush falls
 * back to a transparent brush while no colour has been set, and change notification is skipped
 * when an equal brush is assigned.
 */
using GARDETOR.Common.Core;

namespace GARDETOR.Common.UI.WPF.ViewModels
{
    using System.Windows.Media;

    public class AToolBarButtonStatusViewModel : AToolBarButtonViewModel
    {
        protected Brush _statusColorBrush;
        protected Brush _statusColorBrushDisabled = new SolidColorBrush(Colors.Transparent);


        public AToolBarButtonStatusViewModel(IBasicFrame basicFrame) : base(basicFrame)
        {
            IsEnabled = true;
        }


        public virtual Brush StatusColorBrush
        {
            get
            {
                // A null brush is replaced by the transparent default when read, so bindings never
                // receive null.
                if (_statusColorBrush == null)
                {
                    _statusColorBrush = _statusColorBrushDisabled;
                }
                return _statusColorBrush;
            }
            set
            {
                // Equality is checked only against a non-null stored brush, so the first
                // assignment always notifies.
                if (_statusColorBrush != null && _statusColorBrush.Equals(value))
                {
                    return;
                }
                _statusColorBrush = value;
                FirePropertyChanged("StatusColorBrush");
            }
        }
    }
}
