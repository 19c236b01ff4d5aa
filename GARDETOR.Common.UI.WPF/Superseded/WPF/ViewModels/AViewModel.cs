/*
 * Base view model that gives the other view models change notification, enabled and visible state,
 * and tooltip text. Enabled and HideIfDisabled together drive a computed visibility. An explicit
 * IsVisible assignment is kept separately as an override, which is the value reported when hiding
 * on disable is off. Each setter notifies through FirePropertyChanged, which catches exceptions
 * thrown by handlers. The frame is always created by BasicFrameFactory on first access, and the
 * constructor's frame is handed to it through UpdateClass.
 */
using System;
using System.ComponentModel;
using GARDETOR.Common.Core;
using GARDETOR.Global.Core;

namespace GARDETOR.Common.UI.WPF.ViewModels
{
    public class AViewModel : INotifyPropertyChanged, IBasic
    {
        private IBasicFrame _basicFrame;
        public IBasicFrame BasicFrame {
        get
        {
            if (_basicFrame == null)
            {
                _basicFrame = BasicFrameFactory.Create();
            }
            return _basicFrame;
        }
        // The given frame is never stored. The getter first makes sure this model has its own
        // factory-created frame, then the value is passed to that frame's UpdateClass.
        set
        {
            BasicFrame.UpdateClass(value);
        }
        }
        private bool _hideIfDisabled;
        public AViewModel(IBasicFrame basicFrame)
        {
            BasicFrame = basicFrame;
        }
        protected bool _isEnabled = true;
        private bool _isVisible = true;
        private bool _isVisibleOverrideValue = true;

        // Tooltip vars
        bool _toolTipEnabled = true;
        string _toolTipHeading = "";
        string _toolTipDescription = "";
        public event PropertyChangedEventHandler PropertyChanged;
        public virtual bool IsEnabled
        {
            get
            {
                return _isEnabled;
            }
            set
            {
                // Only real changes notify. Disabling while HideIfDisabled is on hides the model;
                // any other change, including enabling, sets the computed visibility to true,
                // leaving the IsVisible override untouched.
                if (this._isEnabled == value)
                    return;
                this._isEnabled = value;
                this.FirePropertyChanged("IsEnabled");
                if (!value && this.HideIfDisabled)
                {
                    SetIsVisible(false, false);
                }
                else
                {
                    SetIsVisible(true, false);
                }
            }
        }
        public bool HideIfDisabled
        {
            get
            {
                return _hideIfDisabled;
            }
            set
            {
                if (_hideIfDisabled == value)
                    return;
                _hideIfDisabled = value;
                FirePropertyChanged("HideIfDisabled");
                // Turning hiding on while disabled hides the model at once; any other change shows
                // it again.
                if (value && !IsEnabled)
                {
                    SetIsVisible(false, false);
                }
                else
                {
                    SetIsVisible(true, false);
                }
            }
        }
        public bool IsVisible
        {
            get
            {
                // With HideIfDisabled on, the computed value is reported; otherwise the last
                // explicit assignment is. For example, with HideIfDisabled off and IsVisible set
                // to false, later IsEnabled changes leave IsVisible reading false.
                if (this.HideIfDisabled)
                {
                    return _isVisible;
                }
                return _isVisibleOverrideValue;
            }
            set
            {
                // A request to show a disabled model that hides when disabled is ignored.
                if (value && this.HideIfDisabled && !this.IsEnabled)
                {
                    return;
                }
                SetIsVisible(value, true);
            }
        }
        private void SetIsVisible(bool isVisible, bool isOverride)
        {
            // Only explicit assignments update the override value; internal calls change just the
            // computed one, yet both raise IsVisible.
            if (isOverride)
            {
                _isVisibleOverrideValue = isVisible;
            }
            this._isVisible = isVisible;
            this.FirePropertyChanged("IsVisible");
        }

        // Tooltip logic
        public bool ToolTipEnabled
        {
            get
            {
                // A tooltip with neither heading nor description text reports as disabled,
                // whatever the flag holds.
                if (String.IsNullOrWhiteSpace(ToolTipHeading) && String.IsNullOrWhiteSpace(ToolTipDescription))
                    return false;
                return _toolTipEnabled;
            }
            set
            {
                _toolTipEnabled = value;
                FirePropertyChanged("ToolTipEnabled");
            }
        }
        public string ToolTipHeading
        {
            get
            {
                return _toolTipHeading;
            }
            set
            {
                _toolTipHeading = value;
                FirePropertyChanged("ToolTipHeading");
            }
        }
        public string ToolTipDescription
        {
            get
            {
                return _toolTipDescription;
            }
            set
            {
                _toolTipDescription = value;
                FirePropertyChanged("ToolTipDescription");
            }
        }
        protected void FirePropertyChanged(string propertyName)
        {
            // Exceptions thrown by handlers are caught and passed to HandleException on the
            // frame's EH member, so a failing subscriber doesn't break the setter that raised the
            // change.
            try
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }
            catch (Exception e)
            {
                BasicFrame.EH.HandleException(e);
            }
        }
    }
}
