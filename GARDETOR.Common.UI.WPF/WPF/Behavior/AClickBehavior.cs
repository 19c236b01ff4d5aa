/*
 * Base for click behaviors on a FrameworkElement: it keeps a pressed state in the attached
 * IsPressed property and raises Click and IsPressedChanged. Touch down captures the touch device,
 * and touch up releases it and reads where the finger lifted. Each is handed to the abstract
 * OnInputDeviceDown or OnInputDeviceUp that a subclass supplies, and their bool results become
 * e.Handled. Losing mouse or touch capture clears the pressed state. The four protected flags are
 * shared with subclasses, which set and reset them so that repeated down, up and lost-capture
 * calls for one press act only once.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace GARDETOR.Common.UI.WPF.Behavior
{
    public abstract class AClickBehavior : Behavior<FrameworkElement>
    {
        /// <summary>
        /// Attached property, default false, written on the associated element by
        /// SetIsPressedInternal while a press is active.
        /// </summary>
        public static readonly DependencyProperty IsPressedProperty = DependencyProperty.RegisterAttached("IsPressed", typeof(bool), typeof(AClickBehavior), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Per-press guards. The down flag is set when a press starts. The up flag and its cached
        /// result make a repeated up return the first answer. The lost-capture flag lets only the
        /// first capture loss of a press clear IsPressed.
        /// </summary>
        protected bool _inputDeviceDownEventHandled;
        protected bool _inputDeviceUpEventHandled;
        protected bool _inputDeviceUpEventResult;
        protected bool _inputDeviceLostCaptureEventHandled;

        public event ClickBehaviorClick Click;

        public event ClickBehaviorIsPressedChanged IsPressedChanged;

        public static bool GetIsPressed(FrameworkElement element)
        {
            return (bool)element.GetValue(IsPressedProperty);
        }

        protected abstract bool OnInputDeviceDown();

        protected abstract bool OnInputDeviceUp(Point point);

        protected override void OnAttached()
        {
            AssociatedObject.StylusDown += AssociatedObject_StylusDown;
            AssociatedObject.StylusUp += AssociatedObject_StylusUp;
            AssociatedObject.TouchDown += AssociatedObject_TouchDown;
            AssociatedObject.TouchUp += AssociatedObject_TouchUp;
            AssociatedObject.LostMouseCapture += AssociatedObject_LostMouseCapture;
            AssociatedObject.LostStylusCapture += AssociatedObject_LostStylusCapture;
            AssociatedObject.LostTouchCapture += AssociatedObject_LostTouchCapture;

            base.OnAttached();
        }

        protected override void OnDetaching()
        {
            AssociatedObject.StylusDown -= AssociatedObject_StylusDown;
            AssociatedObject.StylusUp -= AssociatedObject_StylusUp;
            AssociatedObject.TouchDown -= AssociatedObject_TouchDown;
            AssociatedObject.TouchUp -= AssociatedObject_TouchUp;
            AssociatedObject.LostMouseCapture -= AssociatedObject_LostMouseCapture;
            AssociatedObject.LostStylusCapture -= AssociatedObject_LostStylusCapture;
            AssociatedObject.LostTouchCapture -= AssociatedObject_LostTouchCapture;

            base.OnDetaching();
        }

        public static void SetIsPressed(FrameworkElement element, bool value)
        {
            element.SetValue(IsPressedProperty, value);
        }

        protected void SetIsPressedInternal(FrameworkElement element, bool value)
        {
            SetIsPressed(element, value);
            // The old state passed on is simply !value; it is not read from the property.
            RaiseIsPressedChangedEvent(!value, value);
        }

        private void AssociatedObject_StylusDown(object sender, StylusDownEventArgs e)
        {
            // Deliberately blank
        }

        private void AssociatedObject_StylusUp(object sender, StylusEventArgs e)
        {
            // Deliberately blank
        }

        private void AssociatedObject_TouchDown(object sender, TouchEventArgs e)
        {
            // Disabled elements neither capture nor react; every non-empty input handler here
            // starts with this check.
            if (!AssociatedObject.IsEnabled)
                return;

            // Capturing the touch device keeps TouchUp coming to this element even if the finger
            // moves off it, so the up handler can test the lift point against the bounds.
            AssociatedObject.CaptureTouch(e.TouchDevice);

            e.Handled = OnInputDeviceDown();
        }

        private void AssociatedObject_TouchUp(object sender, TouchEventArgs e)
        {
            try
            {
                if (!AssociatedObject.IsEnabled)
                    return;

                // The point is read relative to the element before capture is released; the
                // subclass uses it to decide whether the finger lifted inside.
                Point point = e.GetTouchPoint(AssociatedObject).Position;

                AssociatedObject.ReleaseTouchCapture(e.TouchDevice);

                e.Handled = OnInputDeviceUp(point);
            }
            catch(Exception ex)
            {
                Global.Core.BasicFrameDefault.EH.LogException(ex);
            }
        }

        private void AssociatedObject_LostMouseCapture(object sender, MouseEventArgs e)
        {
            if (!AssociatedObject.IsEnabled)
                return;

            OnInputDeviceLostCapture();
        }

        private void AssociatedObject_LostStylusCapture(object sender, StylusEventArgs e)
        {
        }

        private void AssociatedObject_LostTouchCapture(object sender, TouchEventArgs e)
        {
            if (!AssociatedObject.IsEnabled)
                return;

            OnInputDeviceLostCapture();
        }

        private void OnInputDeviceLostCapture()
        {
            // Several capture-loss events can arrive for one press; only the first one after
            // OnInputDeviceDown re-armed the flag clears the pressed state.
            if (_inputDeviceLostCaptureEventHandled)
                return;

            _inputDeviceLostCaptureEventHandled = true;

            // Clearing the down flag lets the next down start a new press even when no up was
            // seen.
            _inputDeviceDownEventHandled = false;

            SetIsPressedInternal(AssociatedObject, false);
        }

        protected void RaiseClickEvent()
        {
            if (Click != null)
                Click(AssociatedObject, EventArgs.Empty);
        }

        protected void RaiseIsPressedChangedEvent(bool oldState, bool newState)
        {
            StateChangedEventArgs e = new StateChangedEventArgs(oldState, newState);

            if (IsPressedChanged != null)
                IsPressedChanged(AssociatedObject, e);
        }
    }
}
