/*
 * View model for a tab page, holding its label, background colour (black by default), content
 * element and selection state. Every setter except IsSelected's raises PropertyChanged, even when
 * the value is unchanged.
 */
using System.Windows;
using System.Windows.Media;
using GARDETOR.Common.Core;

namespace GARDETOR.Common.UI.WPF.ViewModels
{
    public class ATabPageViewModel : AViewModel
    {
        FrameworkElement _content;
        bool _isSelected;
        Color _backgroundColor = Colors.Black;
        string _labelText = "";
        public ATabPageViewModel(IBasicFrame basicFrame) : base(basicFrame) { }
        public Color BackgroundColor
        {
            get { return _backgroundColor; }
            set
            {
                _backgroundColor = value;
                this.FirePropertyChanged("BackgroundColor");
            }
        }
        public string LabelText
        {
            get { return _labelText; }
            set
            {
                _labelText = value;
                this.FirePropertyChanged("LabelText");
            }
        }
        public FrameworkElement Content
        {
            get { return _content; }
            set
            {
                _content = value;
                this.FirePropertyChanged("Content");
            }
        }
        /// <summary>
        /// Assigning IsSelected directly notifies no one. Bindings only see the new value when
        /// SetSelected is called, which stores it and then raises the notification.
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set { _isSelected = value; }
        }

        public void SetSelected(bool value)
        {
            this.IsSelected = value;
            this.FirePropertyChanged("IsSelected");
        }
    }
}
