/*
 * Holds bindable window properties; each setter stores its value and then raises a change
 * notification under that property's name, so a bound window picks up the change.
 */
using System.Collections.ObjectModel;
using GARDETOR.Common.Core;
using GARDETOR.Common.UI.ViewModels;

namespace GARDETOR.Common.UI.WPF.ViewModels
{
    using System;
    using System.Windows.Media;

    /// <summary>
    /// Window view model for title, icon, state and control-box buttons. The window starts
    /// maximized.
    /// </summary>
    public class AWindowViewModel : AViewModel
    {
        /// <summary>
        /// These fields are protected, so subclasses can write them directly, but that skips
        /// FirePropertyChanged and bound views are not told.
        /// </summary>
        protected ImageSource _titleBarImageSource;
        protected System.Windows.WindowState _windowState = System.Windows.WindowState.Maximized;
        protected String _title = "";
        /// <summary>
        /// Created once and never replaced, since the property has no setter; bindings follow
        /// buttons added or removed through the collection's own change events.
        /// </summary>
        ObservableCollection<AButtonViewModel> _controlBoxElements = new ObservableCollection<AButtonViewModel>();


        public AWindowViewModel(IBasicFrame basicFrame) : base(basicFrame)
        {
        }


        public System.Windows.WindowState WindowState
        {
            get { return _windowState; }
            // These setters raise a change notification even when the value is unchanged.
            set { _windowState = value;
                FirePropertyChanged("WindowState"); }
        }


        public String Title
        {
            get { return _title; }
            set { _title = value;
                FirePropertyChanged("Title"); }
        }


        public ImageSource TitleBarImageSource
        {
            // Null until a subclass or caller sets it.
            get { return _titleBarImageSource; }
            set
            {
                _titleBarImageSource = value;
                FirePropertyChanged("TitleBarImageSource");
            }
        }


        public ObservableCollection<AButtonViewModel> ControlBoxElements
        {
            get { return _controlBoxElements; }
        }
    }
}
