/*
 * Window view model holding the title, title bar image, window state and control box buttons, for
 * a window view to bind to.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using GARDETOR.Common.Core;
using GARDETOR.Global.Core;

namespace GARDETOR.Common.UI.WPF.ViewModels
{
    public class AWindowViewModel : AViewModel
    {
        protected ImageSource _titleBarImageSource;
        /// <summary>
        /// WindowState starts as Maximized.
        /// </summary>
        protected WindowState _windowState = WindowState.Maximized;
        protected string _title = "";
        ObservableCollection<AButtonViewModel> _controlBoxElements = new ObservableCollection<AButtonViewModel>();
        public AWindowViewModel(IBasicFrame basicFrame) : base(basicFrame) { }
        public WindowState WindowState
        {
            get
            {
                return _windowState;
            }
            set
            {
                // The setters in this class store the value and notify even when it is unchanged.
                _windowState = value;
                this.FirePropertyChanged("WindowState");
            }
        }
        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                this.FirePropertyChanged("Title");
            }
        }
        public ImageSource TitleBarImageSource
        {
            get { return _titleBarImageSource; }
            set
            {
                _titleBarImageSource = value;
                this.FirePropertyChanged("TitleBarImageSource");
            }
        }
        public ObservableCollection<AButtonViewModel> ControlBoxElements
        {
            // The collection instance never changes. Control box buttons are added or removed in
            // place, and the ObservableCollection reports those changes itself.
            get { return _controlBoxElements; }
        }
    }
}
