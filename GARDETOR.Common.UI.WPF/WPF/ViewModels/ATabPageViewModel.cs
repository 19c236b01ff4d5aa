/*
 * Tab page view model holding a label, a background color, a content element and a selection flag,
 * each raising PropertyChanged by name. The label, color and selection notify only when their
 * value changes, while Content notifies on every assignment.
 */
using System;
using GARDETOR.Common.UI.ViewModels;
using System.Windows;
using System.Windows.Media;
using GARDETOR.Common.Core;

namespace GARDETOR.Common.UI.WPF.ViewModels
{
    public class ATabPageViewModel : AViewModel
    {
        #region Attributes

        private FrameworkElement _content;
        private bool _isSelected = false;
        private Color _backgroundColor = Colors.Black;
        private string _labelText = "";

        #endregion

        #region Constructors

        public ATabPageViewModel(IBasicFrame basicFrame)
            : base(basicFrame)
        {
        }

        #endregion

        #region Properties

        public Color BackgroundColor
        {
            get
            {
                return this._backgroundColor;
            }
            set
            {
                if (this._backgroundColor.Equals(value))
                {
                    return;
                }
                this._backgroundColor = value;
                this.FirePropertyChanged("BackgroundColor");
            }
        }

        public string LabelText
        {
            get
            {
                return this._labelText;
            }
            set
            {
                // Equals is called on the current text, which starts as an empty string, so
                // assigning an equal string is ignored.
                if (this._labelText.Equals(value))
                {
                    return;
                }
                this._labelText = value;
                this.FirePropertyChanged("LabelText");
            }
        }

        public FrameworkElement Content
        {
            get
            {
                return _content;
            }
            set
            {
                _content = value;
                FirePropertyChanged("Content");
            }
        }

        /// <summary>
        /// For collapsible pages, this notification is how the owning tab control learns of a newly
        /// selected page.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                if (_isSelected == value)
                {
                    return;
                }

                _isSelected = value;
                FirePropertyChanged("IsSelected");
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Goes through the property, so it notifies only when the selection actually changes.
        /// </summary>
        public void SetSelected(bool value)
        {
            IsSelected = value;
        }

        #endregion
    }
}
