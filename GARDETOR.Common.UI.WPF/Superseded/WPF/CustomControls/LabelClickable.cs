using System.Windows;
using System.Windows.Input;

namespace GARDETOR.Common.UI.WPF.CustomControls
{
    /// <summary>
    /// A label that can be clicked.
    /// </summary>
    public class LabelClickable : System.Windows.Controls.Label
    {
        /// <summary>
        /// Identifyes the IsPressedProperty.
        /// </summary>
        public static readonly DependencyProperty IsPressedProperty = DependencyProperty.Register("IsPressed", typeof(bool), typeof(LabelClickable), new PropertyMetadata(false));

        /// <summary>
        /// Identifies the SupportsRightClickProperty.
        /// </summary>
        public static readonly DependencyProperty SupportsRightClickProperty = DependencyProperty.Register("SupportsRightClick", typeof(bool), typeof(LabelClickable), new PropertyMetadata(false));

        /// <summary>
        /// Guards against handling one press twice; a touch press may also arrive as promoted mouse
        /// input, so down, up and lost-capture each run only once per press.
        /// </summary>
        private bool _inputDeviceDownEventHandled = false;
        private bool _inputDeviceUpEventHandled = false;
        /// <summary>
        /// Result of the first up handling, returned again to a duplicate up so both events get the
        /// same Handled value.
        /// </summary>
        private bool _inputDeviceUpEventResult = false;
        private bool _inputDeviceLostCaptureEventHandled = false;
        /// <summary>
        /// Measures how long a left or touch press lasted so a long press can be raised as
        /// RightClick.
        /// </summary>
        private System.Diagnostics.Stopwatch _stopWatch = new System.Diagnostics.Stopwatch();
        
        /// <summary>
        /// Identifies the ClickEvent.
        /// </summary>
        public static readonly RoutedEvent ClickEvent = EventManager.RegisterRoutedEvent("Click", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(LabelClickable));

        /// <summary>
        /// Identifies the RightClickEvent.
        /// </summary>
        public static readonly RoutedEvent RightClickEvent = EventManager.RegisterRoutedEvent("RightClick", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(LabelClickable));

        /// <summary>
        /// Initializes the static members of the LabelClickable class.
        /// </summary>
        static LabelClickable()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(LabelClickable), new FrameworkPropertyMetadata(typeof(LabelClickable)));
        }

        /// <summary>
        /// Whether this button is pressed.
        /// </summary>
        public bool IsPressed
        {
            get { return (bool)GetValue(IsPressedProperty); }
            private set { SetValue(IsPressedProperty, value); }
        }

        /// <summary>
        /// Whether this button supports right click events.
        /// </summary>
        public bool SupportsRightClick
        {
            get { return (bool)GetValue(SupportsRightClickProperty); }
            set { SetValue(SupportsRightClickProperty, value); }
        }

        /// <summary>
        /// Occurs when the mouses left button is pushed.
        /// </summary>
        /// <param name="e">Mouse button event arguments.</param>
        protected override void OnMouseLeftButtonDown(System.Windows.Input.MouseButtonEventArgs e)
        {
            if (IsEnabled)
            {
                // Capture keeps the up event coming to this label when the pointer is released
                // outside it, so the pressed state can still be reset.
                CaptureMouse();

                e.Handled = OnInputDeviceDown(false);
            }

            base.OnMouseLeftButtonDown(e);
        }

        /// <summary>
        /// Occurs when the mouses right button is pushed.
        /// </summary>
        /// <param name="e">Mouse button event arguments.</param>
        protected override void OnMouseRightButtonDown(System.Windows.Input.MouseButtonEventArgs e)
        {
            // Without SupportsRightClick the right button is left to the base class and is never
            // marked handled here.
            if (IsEnabled && SupportsRightClick)
            {
                CaptureMouse();

                e.Handled = OnInputDeviceDown(true);
            }

            base.OnMouseRightButtonDown(e);
        }

        /// <summary>
        /// Occurs when a stylus goes down while over the element.
        /// </summary>
        /// <param name="e">Provides data for the StylusDown event.</param>
        protected override void OnStylusDown(System.Windows.Input.StylusDownEventArgs e)
        {
            base.OnStylusDown(e);
        }

        /// <summary>
        /// Occurs when a touch point goes down while over the element.
        /// </summary>
        /// <param name="e">Provides the event data for the TouchDown event.</param>
        protected override void OnTouchDown(System.Windows.Input.TouchEventArgs e)
        {
            if (IsEnabled)
            {
                CaptureTouch(e.TouchDevice);

                e.Handled = OnInputDeviceDown(false);
            }

            base.OnTouchDown(e);
        }

        /// <summary>
        /// Occurs when the mouses capture is lost.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnLostMouseCapture(System.Windows.Input.MouseEventArgs e)
        {
            if (IsEnabled)
            {
                OnInputDeviceLostCapture();
            }

            base.OnLostMouseCapture(e);
        }

        /// <summary>
        /// Occurs when the stylus capture is lost.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnLostStylusCapture(System.Windows.Input.StylusEventArgs e)
        {
            base.OnLostStylusCapture(e);
        }

        /// <summary>
        /// Occurs when the touch capture is lost.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnLostTouchCapture(System.Windows.Input.TouchEventArgs e)
        {
            if (IsEnabled)
            {
                OnInputDeviceLostCapture();
            }

            base.OnLostTouchCapture(e);
        }

        /// <summary>
        /// Occurs when the mouses left button is released.
        /// </summary>
        /// <param name="e">Mouse button event arguments.</param>
        protected override void OnMouseLeftButtonUp(System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                if (IsEnabled)
                {
                    // The position is read before capture is released because releasing capture
                    // raises LostMouseCapture, which clears IsPressed.
                    System.Windows.Point point = e.GetPosition(this);
                    ReleaseMouseCapture();

                    e.Handled = OnInputDeviceUp(point, false);
                }

                base.OnMouseLeftButtonUp(e);
            }
            catch (System.Exception ex) { GARDETOR.Global.Core.BasicFrameDefault.EH.LogException(ex); }
        }

        /// <summary>
        /// Occurs when the mouses right button is released.
        /// </summary>
        /// <param name="e">Mouse button event arguments.</param>
        protected override void OnMouseRightButtonUp(System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                if (IsEnabled && SupportsRightClick)
                {
                    System.Windows.Point point = e.GetPosition(this);
                    ReleaseMouseCapture();

                    e.Handled = OnInputDeviceUp(point, true);
                }

                base.OnMouseRightButtonUp(e);
            }
            catch (System.Exception ex) { GARDETOR.Global.Core.BasicFrameDefault.EH.LogException(ex); }
        }

        /// <summary>
        /// Occurs when stylus button is released.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnStylusUp(System.Windows.Input.StylusEventArgs e)
        {
            try
            {
                base.OnStylusUp(e);
            }
            catch (System.Exception ex) { GARDETOR.Global.Core.BasicFrameDefault.EH.LogException(ex); }
        }

        /// <summary>
        /// Occurs when the touch point is released.
        /// </summary>
        /// <param name="e">Provides the event data for the TouchUp event.</param>
        protected override void OnTouchUp(System.Windows.Input.TouchEventArgs e)
        {
            try
            {
                if (IsEnabled)
                {
                    // Position is taken relative to this label so OnInputDeviceUp can test whether
                    // the release happened inside its bounds.
                    System.Windows.Point point = e.GetTouchPoint(this).Position;
                    ReleaseTouchCapture(e.TouchDevice);

                    e.Handled = OnInputDeviceUp(point, false);
                }

                base.OnTouchUp(e);
            }
            catch (System.Exception ex) { GARDETOR.Global.Core.BasicFrameDefault.EH.LogException(ex); }
        }

        /// <summary>
        /// Starts a press. A second down before the matching up returns true without restarting the
        /// timer, so a duplicate event is still handled.
        /// </summary>
        private bool OnInputDeviceDown(bool isRightClick)
        {
            if (_inputDeviceDownEventHandled)
            {
                return true;
            }

            _inputDeviceDownEventHandled = true;

            // The timer only runs for a left or touch press while right click is supported;
            // without it the duration stays 0 and a click is always plain.
            if (SupportsRightClick && !isRightClick)
            {
                _stopWatch.Restart();
            }

            IsPressed = true;

            // Clears the up and lost-capture guards so the next release of this press is
            // processed.
            _inputDeviceLostCaptureEventHandled = false;
            _inputDeviceUpEventHandled = false;
            _inputDeviceUpEventResult = false;

            return true;
        }

        /// <summary>
        /// Ends a press. Returns true only when the release lies inside the label and a click event
        /// was raised.
        /// </summary>
        private bool OnInputDeviceUp(System.Windows.Point point, bool isRightClick)
        {
            if (_inputDeviceUpEventHandled)
            {
                return _inputDeviceUpEventResult;
            }

            _inputDeviceUpEventHandled = true;
            // Clearing the down guard lets the next press start even when capture is never lost.
            _inputDeviceDownEventHandled = false;

            // Bounds are exclusive at 0, so a release exactly on the top or left edge is treated
            // as outside and raises nothing.
            if (point.X > 0 && point.X <= ActualWidth && point.Y > 0 && point.Y <= ActualHeight)
            {
                long duration = 0;

                // The stopwatch is stopped and reset here, so a press released outside the label
                // leaves it running until the next down restarts it.
                if (_stopWatch.IsRunning)
                {
                    _stopWatch.Stop();
                    duration = _stopWatch.ElapsedMilliseconds;
                    _stopWatch.Reset();
                }

                // Example: with a 500 ms long click duration, a 600 ms hold raises RightClick and
                // a 300 ms hold raises Click.
                if (isRightClick || duration > GARDETOR.Global.UI.Information.LongClickDuration.TotalMilliseconds)
                {
                    this.RaiseRightClickEvent();
                }
                else
                {
                    this.RaiseClickEvent();
                }

                // Set only on a raised click, so a release outside the bounds leaves the event
                // unhandled.
                _inputDeviceUpEventResult = true;
            }

            return _inputDeviceUpEventResult;
        }

        /// <summary>
        /// Releasing capture from the up handler also arrives here, so this runs once per press and
        /// only then clears IsPressed.
        /// </summary>
        private void OnInputDeviceLostCapture()
        {
            if (_inputDeviceLostCaptureEventHandled)
            {
                return;
            }

            _inputDeviceLostCaptureEventHandled = true;
            _inputDeviceDownEventHandled = false;
            IsPressed = false;
        }

        /// <summary>
        /// Is called when the click event is raising.
        /// </summary>
        protected virtual void ClickEventRaising() { }

        /// <summary>
        /// Raises the Click routed-event.
        /// </summary>
        private void RaiseClickEvent()
        {
            // The hook runs before the routed event, so subclasses see the click before any
            // handler does.
            this.ClickEventRaising();
            this.RaiseEvent(new RoutedEventArgs(ClickEvent, this));
        }

        /// <summary>
        /// Is called when the right click event is raising.
        /// </summary>
        protected virtual void RightClickEventRaising() { }

        /// <summary>
        /// Raises the RightClick routed-event.
        /// </summary>
        private void RaiseRightClickEvent()
        {
            this.RightClickEventRaising();
            this.RaiseEvent(new RoutedEventArgs(RightClickEvent, this));
        }

        /// <summary>
        /// Occurs upon clicking.
        /// </summary>
        public event RoutedEventHandler Click { add { AddHandler(ClickEvent, value); } remove { RemoveHandler(ClickEvent, value); } }

        /// <summary>
        /// Occurs upon right clicking.
        /// </summary>
        public event RoutedEventHandler RightClick { add { AddHandler(RightClickEvent, value); } remove { RemoveHandler(RightClickEvent, value); } }
    }
}
