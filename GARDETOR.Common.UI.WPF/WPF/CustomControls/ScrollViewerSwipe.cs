/*
 * Extends ScrollViewer so its content can be dragged by mouse or touch, and so it can be stepped
 * by four arrow controls whose visibility it tracks. Mouse and touch handlers record a start
 * point, treat the movement as a swipe once it passes SwipeRecognitionThreshold, capture the
 * pointer, and scroll either by lines or by pixels. Every scroll change passes through
 * OnScrollChanged, which snaps offsets near an edge by SymbolExtent, and then through
 * UpdateDirectionSymbols, which shows or hides the arrows. The ignore flags that
 * UpdateDirectionSymbols sets are read on the next OnScrollChanged pass. The
 * Arrow…IsPressedChanged handlers repeat ScrollDiscrete through timers and marshal it back onto
 * the application main-thread dispatcher.
 */
namespace GARDETOR.Common.UI.WPF.CustomControls
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using GARDETOR.Common.Core.TaskManagement;

    public class ScrollViewerSwipe : ScrollViewer
    {
        /// <summary>
        /// Attached brush with a transparent default, so the arrows draw invisibly until a
        /// foreground is set on this control or on another element.
        /// </summary>
        public static readonly DependencyProperty ArrowForegroundProperty = DependencyProperty.RegisterAttached("ArrowForeground", typeof(Brush), typeof(ScrollViewerSwipe), new FrameworkPropertyMetadata(Brushes.Transparent));

        /// <summary>
        /// Scrollable extents seen at the last CheckForUpdateDirctionSymbols call; the arrows are
        /// recomputed only when one of these differs.
        /// </summary>
        private double _lastScrollableHeightCheckForUpdate;
        private double _lastScrollableWidthCheckForUpdate;
        /// <summary>
        /// Set by UpdateDirectionSymbols when the down or right arrow has just been hidden; the
        /// next OnScrollChanged pass then skips edge snapping on that axis and clears the flag.
        /// </summary>
        private bool _ignoreNextScrollChangeVertical;
        private bool _ignoreNextScrollChangeHorizontal;
        /// <summary>
        /// Scrollable extents at the end of the previous OnScrollChanged pass, used to tell a real
        /// scroll from a change in content size.
        /// </summary>
        private double _lastScrollableHeight;
        private double _lastScrollableWidth;

        public static Brush GetArrowForeground(DependencyObject element)
        {
            return (Brush)element.GetValue(ArrowForegroundProperty);
        }

        public static void SetArrowForeground(DependencyObject element, Brush value)
        {
            element.SetValue(ArrowForegroundProperty, value);
        }

        /// <summary>
        /// Distance in device-independent pixels that OnScrollChanged uses to snap offsets near an
        /// edge, so content is not left hidden under an arrow symbol.
        /// </summary>
        public static readonly DependencyProperty SymbolExtentProperty = DependencyProperty.Register("SymbolExtent", typeof(double), typeof(ScrollViewerSwipe), new PropertyMetadata(17d));

        /// <summary>
        /// The four Show…Symbol values are written only through the CLR setters below, which force
        /// false while the matching scrollbar is visible.
        /// </summary>
        public static readonly DependencyProperty ShowArrowUpSymbolProperty = DependencyProperty.Register("ShowArrowUpSymbol", typeof(bool), typeof(ScrollViewerSwipe), new PropertyMetadata(false));
        public static readonly DependencyProperty ShowArrowDownSymbolProperty = DependencyProperty.Register("ShowArrowDownSymbol", typeof(bool), typeof(ScrollViewerSwipe), new PropertyMetadata(false));
        public static readonly DependencyProperty ShowArrowLeftSymbolProperty = DependencyProperty.Register("ShowArrowLeftSymbol", typeof(bool), typeof(ScrollViewerSwipe), new PropertyMetadata(false));
        public static readonly DependencyProperty ShowArrowRightSymbolProperty = DependencyProperty.Register("ShowArrowRightSymbol", typeof(bool), typeof(ScrollViewerSwipe), new PropertyMetadata(false));
        /// <summary>
        /// Two-way: OnScrollChanged writes it whenever both offsets are zero, and a bound source
        /// that sets it to true scrolls the control to the top-left corner.
        /// </summary>
        public static readonly DependencyProperty IsScrollOffsetAtStartProperty = DependencyProperty.Register("IsScrollOffsetAtStart", typeof(bool), typeof(ScrollViewerSwipe), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, new PropertyChangedCallback(IsScrollOffsetAtStartChanged)));

        /// <summary>
        /// Gates dragging, the arrow handlers and each timer step.
        /// </summary>
        public static readonly DependencyProperty CanSwipeProperty = DependencyProperty.Register("CanSwipe", typeof(bool), typeof(ScrollViewerSwipe), new PropertyMetadata(true));
        /// <summary>
        /// Pointer distance on one axis, from the press point, that must be exceeded before a drag
        /// counts as a swipe (default 15).
        /// </summary>
        public static readonly DependencyProperty SwipeRecognitionThresholdProperty = DependencyProperty.Register("SwipeRecognitionThreshold", typeof(double), typeof(ScrollViewerSwipe), new PropertyMetadata(15d));
        /// <summary>
        /// With CanContentScroll, the movement per line step: one LineUp/Down/Left/Right call for
        /// each time this distance is passed (default 50).
        /// </summary>
        public static readonly DependencyProperty SwipeContentScrollThresholdProperty = DependencyProperty.Register("SwipeContentScrollThreshold", typeof(double), typeof(ScrollViewerSwipe), new PropertyMetadata(50d));

        private enum ScrollDirection
        {
            Left,
            Right,
            Up,
            Down
        }

        /// <summary>
        /// _gestureStartPoint is fixed at press time for swipe detection; _lastScrollPoint advances
        /// as scrolling consumes movement.
        /// </summary>
        private Point _gestureStartPoint;
        private Point _lastScrollPoint;

        /// <summary>
        /// True from the point the swipe threshold is crossed until the button or touch is
        /// released; while set, the pointer stays captured and the release is marked handled.
        /// </summary>
        private bool _isGesture;

        static ScrollViewerSwipe()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ScrollViewerSwipe), new FrameworkPropertyMetadata(typeof(ScrollViewerSwipe)));
        }

        public ScrollViewerSwipe()
        {
            // The scroll, size and layout handlers are attached only once the control has loaded.
            Loaded += ScrollViewerSwipe_Loaded;
        }

        /// <summary>
        /// Pixel step for ScrollDiscrete when CanContentScroll is false.
        /// </summary>
        private int _moveOffset = 20;

        /// <summary>
        /// One timer per arrow, alive only while that arrow is held; it is replaced on a press and
        /// disposed and cleared on release.
        /// </summary>
        private ITimer _arrowUpTimer;
        private ITimer _arrowDownTimer;
        private ITimer _arrowLeftTimer;
        private ITimer _arrowRightTimer;

        private void ScrollViewerSwipe_Loaded(object sender, RoutedEventArgs e)
        {
            ScrollChanged += ScrollViewerSwipe_ScrollChanged;
            SizeChanged += ScrollViewerSwipe_SizeChanged;
            LayoutUpdated += ScrollViewerSwipe_LayoutUpdated;

            // A value given to SymbolExtent before loading is replaced by 17 at this point.
            SymbolExtent = 17;
        }

        private void ScrollViewerSwipe_LayoutUpdated(object sender, EventArgs e)
        {
            CheckForUpdateDirctionSymbols();
        }

        private void ScrollViewerSwipe_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            CheckForUpdateDirctionSymbols();
        }

        /// <summary>
        /// LayoutUpdated fires often, so the arrows are recomputed only when ScrollableHeight or
        /// ScrollableWidth has changed since the last call.
        /// </summary>
        private void CheckForUpdateDirctionSymbols()
        {
            if (_lastScrollableHeightCheckForUpdate == ScrollableHeight &&
                _lastScrollableWidthCheckForUpdate == ScrollableWidth)
            {
                return;
            }

            _lastScrollableHeightCheckForUpdate = ScrollableHeight;
            _lastScrollableWidthCheckForUpdate = ScrollableWidth;
            UpdateDirectionSymbols(0, 0);
        }

        private void ScrollViewerSwipe_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            UpdateDirectionSymbols(e.VerticalChange, e.HorizontalChange);
        }

        /// <summary>
        /// Snaps offsets near each edge by SymbolExtent; the ScrollTo… calls made here raise
        /// further scroll changes that come back through this method.
        /// </summary>
        protected override void OnScrollChanged(ScrollChangedEventArgs e)
        {
            var verticalChange = e.VerticalChange;
            var horizontalChange = e.HorizontalChange;

            // With an invalid arrange the base handler, and with it the ScrollChanged event, runs
            // here before snapping and again at the end.
            if (!IsArrangeValid)
            {
                base.OnScrollChanged(e);
            }

            // Recomputed on every pass; it becomes true only when both offsets are exactly zero.
            IsScrollOffsetAtStart = VerticalOffset == 0 && HorizontalOffset == 0;

            if (!_ignoreNextScrollChangeVertical)
            {
                // The first step away from the top jumps past the up arrow: with SymbolExtent 17,
                // scrolling from 0 by 10 gives offset 10 and 10 - 10 == 0, so the offset becomes
                // 27.
                if (verticalChange > 0 && VerticalOffset - verticalChange == 0)
                {
                    ScrollToVerticalOffset(verticalChange + SymbolExtent);
                }

                // Scrolling up to within SymbolExtent of the top goes all the way up; for example
                // offset 12 with extent 17 gives 12 - 17 <= 0.
                if (verticalChange < 0 && VerticalOffset - SymbolExtent <= 0)
                {
                    ScrollToTop();
                }

                // Scrolling down to within SymbolExtent of the bottom goes all the way down; for
                // example ScrollableHeight 300 and offset 290 gives 290 + 17 >= 300.
                if (verticalChange > 0 && VerticalOffset < ScrollableHeight && VerticalOffset + SymbolExtent >= ScrollableHeight)
                {
                    ScrollToBottom();
                }

                // Applies only when the scrollable height is unchanged and the scroll starts at or
                // past the bottom; for example height 300 and change -10 give the target offset
                // 290.
                if (_lastScrollableHeight == ScrollableHeight && verticalChange < 0 && VerticalOffset - verticalChange >= ScrollableHeight)
                {
                    ScrollToVerticalOffset(ScrollableHeight + verticalChange);
                }
            }

            // Saved after the checks so the next pass compares against this pass's height.
            _lastScrollableHeight = ScrollableHeight;

            // The ignore flag covers a single pass: it is cleared whether or not it skipped
            // anything.
            _ignoreNextScrollChangeVertical = false;

            // Mirrors the vertical rules on the horizontal axis, using LeftEnd and RightEnd and
            // the horizontal ignore flag.
            if (!_ignoreNextScrollChangeHorizontal)
            {
                if (horizontalChange > 0 && HorizontalOffset - horizontalChange == 0)
                {
                    ScrollToHorizontalOffset(horizontalChange + SymbolExtent);
                }

                if (horizontalChange < 0 && HorizontalOffset - SymbolExtent <= 0)
                {
                    ScrollToLeftEnd();
                }

                if (horizontalChange > 0 && HorizontalOffset + SymbolExtent >= ScrollableWidth)
                {
                    ScrollToRightEnd();
                }

                if (_lastScrollableWidth == ScrollableWidth && horizontalChange < 0 && HorizontalOffset - horizontalChange >= ScrollableWidth)
                {
                    ScrollToHorizontalOffset(ScrollableWidth + horizontalChange);
                }
            }

            _lastScrollableWidth = ScrollableWidth;

            _ignoreNextScrollChangeHorizontal = false;

            base.OnScrollChanged(e);
        }

        /// <summary>
        /// Computes each arrow from the current offsets alone: up or left when the offset is above
        /// zero, down or right when the offset is below the scrollable extent. Each property is
        /// written only when its value changes.
        /// </summary>
        private void UpdateDirectionSymbols(double verticalChange, double horizontalChange)
        {
            var tempShowArrowUpSymbol = VerticalOffset > 0;

            if (tempShowArrowUpSymbol != ShowArrowUpSymbol)
            {
                ShowArrowUpSymbol = tempShowArrowUpSymbol;
            }

            tempShowArrowUpSymbol = VerticalOffset < ScrollableHeight;
            if (tempShowArrowUpSymbol != ShowArrowDownSymbol)
            {
                ShowArrowDownSymbol = tempShowArrowUpSymbol;

                // Hiding the down arrow frees SymbolExtent of viewport, which can shift the
                // offset; the flag keeps the next OnScrollChanged from snapping because of that
                // shift.
                if (!ShowArrowDownSymbol)
                {
                    _ignoreNextScrollChangeVertical = true;
                }
            }

            tempShowArrowUpSymbol = HorizontalOffset > 0;
            if (tempShowArrowUpSymbol != ShowArrowLeftSymbol)
            {
                ShowArrowLeftSymbol = tempShowArrowUpSymbol;
            }

            tempShowArrowUpSymbol = HorizontalOffset < ScrollableWidth;
            if (tempShowArrowUpSymbol != ShowArrowRightSymbol)
            {
                ShowArrowRightSymbol = tempShowArrowUpSymbol;

                if (!ShowArrowRightSymbol)
                {
                    _ignoreNextScrollChangeHorizontal = true;
                }
            }
        }

        public double SymbolExtent
        {
            get { return (double)GetValue(SymbolExtentProperty); }
            set { SetValue(SymbolExtentProperty, value); }
        }

        public bool ShowArrowUpSymbol
        {
            get { return (bool)GetValue(ShowArrowUpSymbolProperty); }
            set
            {
                // While the scrollbar is visible it already shows the position, so every arrow on
                // that axis is kept hidden whatever value is assigned.
                if (ComputedVerticalScrollBarVisibility == Visibility.Visible) value = false;
                SetValue(ShowArrowUpSymbolProperty, value);
            }
        }

        public bool ShowArrowDownSymbol
        {
            get { return (bool)GetValue(ShowArrowDownSymbolProperty); }
            set
            {
                if (ComputedVerticalScrollBarVisibility == Visibility.Visible) value = false;
                SetValue(ShowArrowDownSymbolProperty, value);
            }
        }

        public bool ShowArrowLeftSymbol
        {
            get { return (bool)GetValue(ShowArrowLeftSymbolProperty); }
            set
            {
                if (ComputedHorizontalScrollBarVisibility == Visibility.Visible) value = false;
                SetValue(ShowArrowLeftSymbolProperty, value);
            }
        }

        public bool ShowArrowRightSymbol
        {
            get { return (bool)GetValue(ShowArrowRightSymbolProperty); }
            set
            {
                if (ComputedHorizontalScrollBarVisibility == Visibility.Visible) value = false;
                SetValue(ShowArrowRightSymbolProperty, value);
            }
        }

        public bool IsScrollOffsetAtStart
        {
            get { return (bool)GetValue(IsScrollOffsetAtStartProperty); }
            set { SetValue(IsScrollOffsetAtStartProperty, value); }
        }

        /// <summary>
        /// Reacts only to a real change to true; becoming false does nothing.
        /// </summary>
        private static void IsScrollOffsetAtStartChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.OldValue.Equals(e.NewValue)) return;

            var sv = (ScrollViewerSwipe)d;
            if ((bool)e.NewValue)
            {
                sv.ScrollToTop();
                sv.ScrollToLeftEnd();
            }
        }

        public bool CanSwipe
        {
            get { return (bool)GetValue(CanSwipeProperty); }
            set { SetValue(CanSwipeProperty, value); }
        }

        public double SwipeRecognitionThreshold
        {
            get { return (double)GetValue(SwipeRecognitionThresholdProperty); }
            set { SetValue(SwipeRecognitionThresholdProperty, value); }
        }

        public double SwipeContentScrollThreshold
        {
            get { return (double)GetValue(SwipeContentScrollThresholdProperty); }
            set { SetValue(SwipeContentScrollThresholdProperty, value); }
        }

        /// <summary>
        /// A move with the left button down is tried as a swipe, and the event is marked handled
        /// only once Scroll has actually scrolled.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed && CanSwipe)
            {
                e.Handled = Scroll(e.GetPosition(this), null);
            }

            // Eine Sondervariante von der Basisklasse!
            base.OnPreviewMouseMove(e);
        }

        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            StartGestureMode(e.GetPosition(this));

            base.OnPreviewMouseLeftButtonDown(e);
        }

        /// <summary>
        /// After a swipe the release is marked handled, so elements under the pointer do not see
        /// the drag's end as a click. Capture is then released in every case.
        /// </summary>
        protected override void OnPreviewMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            if (_isGesture)
            {
                e.Handled = true;
            }

            StopGestureMode();

            base.OnPreviewMouseLeftButtonUp(e);
        }

        protected override void OnTouchMove(TouchEventArgs e)
        {
            if (CanSwipe)
            {
                e.Handled = Scroll(e.GetTouchPoint(this).Position, e.TouchDevice);
            }

            base.OnTouchMove(e);
        }

        protected override void OnPreviewTouchDown(TouchEventArgs e)
        {
            StartGestureMode(e.GetTouchPoint(this).Position);

            base.OnPreviewTouchDown(e);
        }

        protected override void OnPreviewTouchUp(TouchEventArgs e)
        {
            if (_isGesture)
            {
                e.Handled = true;
            }

            StopGestureMode();

            base.OnPreviewTouchUp(e);
        }

        /// <summary>
        /// Only records points: a swipe begins later, in CheckForGesture, once movement passes the
        /// threshold.
        /// </summary>
        private void StartGestureMode(Point gestureStartPoint)
        {
            _gestureStartPoint = gestureStartPoint;
            _lastScrollPoint = _gestureStartPoint;
        }

        /// <summary>
        /// Releases both mouse and touch capture, since either may have been taken.
        /// </summary>
        private void StopGestureMode()
        {
            _isGesture = false;
            ReleaseMouseCapture();
            ReleaseAllTouchCaptures();
        }

        /// <summary>
        /// Once a swipe is recognised it stays recognised until StopGestureMode. Before that, it
        /// needs FrameworkElement content larger than the viewport on at least one axis.
        /// </summary>
        private bool CheckForGesture(Point currentPosition, TouchDevice touchDevice)
        {
            if (_isGesture)
            {
                return true;
            }

            if (!(Content is FrameworkElement content))
            {
                return false;
            }

            // Content that fits in both directions never starts a swipe, so clicks on it pass
            // through.
            if (content.ActualWidth <= ActualWidth && content.ActualHeight <= ActualHeight)
            {
                // Es muss nicht gescrollt werden.
                return false;
            }

            double xDiff = _gestureStartPoint.X - currentPosition.X;
            double yDiff = _gestureStartPoint.Y - currentPosition.Y;

            // An axis counts only if its scrollbar is not Disabled; for example with threshold 15,
            // a 20 px vertical drag starts a swipe unless vertical scrolling is disabled. The
            // pointer is then captured so moves outside the control still arrive.
            if ((HorizontalScrollBarVisibility != ScrollBarVisibility.Disabled && Math.Abs(xDiff) > SwipeRecognitionThreshold) || (VerticalScrollBarVisibility != ScrollBarVisibility.Disabled && Math.Abs(yDiff) > SwipeRecognitionThreshold))
            {
                _isGesture = true;
                if (touchDevice != null)
                {
                    CaptureTouch(touchDevice);
                }
                else
                {
                    CaptureMouse();
                }
            }

            return _isGesture;
        }

        /// <summary>
        /// Returns true when the move is consumed as a swipe. The differences are taken from the
        /// last consumed point, so dragging upward gives a positive yDiff and scrolls the content
        /// down, following the finger.
        /// </summary>
        private bool Scroll(Point currentPosition, TouchDevice touchDevice)
        {
            if (!CheckForGesture(currentPosition, touchDevice))
            {
                return false;
            }

            var xDiff = _lastScrollPoint.X - currentPosition.X;
            var yDiff = _lastScrollPoint.Y - currentPosition.Y;

            // Logical scrolling moves in lines, so movement is collected until it passes
            // SwipeContentScrollThreshold. For example a 60 px upward drag with threshold 50 calls
            // LineDown once, and _lastScrollPoint is then reset.
            if (CanContentScroll)
            {
                if (Math.Abs(xDiff) > SwipeContentScrollThreshold)
                {
                    if (xDiff > 0)
                    {
                        LineRight();
                    }
                    else
                    {
                        LineLeft();
                    }

                    _lastScrollPoint = currentPosition;
                }

                if (Math.Abs(yDiff) > SwipeContentScrollThreshold)
                {
                    if (yDiff > 0)
                    {
                        LineDown();
                    }
                    else
                    {
                        LineUp();
                    }

                    _lastScrollPoint = currentPosition;
                }
            }
            else
            {
                // Pixel scrolling uses the whole difference on every move, so the last point
                // always advances.
                _lastScrollPoint = currentPosition;

                // Brings the offsets up to date before they are used as the base for the new
                // offsets.
                UpdateLayout();

                ScrollToHorizontalOffset(HorizontalOffset + xDiff);
                ScrollToVerticalOffset(VerticalOffset + yDiff);
            }

            return true;
        }

        /// <summary>
        /// Handler for an arrow's pressed-state change: a press scrolls once and starts a repeating
        /// timer, and a release disposes it. The lock serialises these updates to the timer field.
        /// </summary>
        public void ArrowUpIsPressedChanged(object sender, Behavior.StateChangedEventArgs e)
        {
            if (!CanSwipe) return;

            lock (this)
            {
                if (e.NewState)
                {
                    // The first step runs at once, so a short tap scrolls even if it is released
                    // before the timer ever calls back.
                    TimerArrowUpCallback(null);
                    // Given a 400 ms and a 50 ms TimeSpan, with TimerArrowUpCallback as the
                    // repeated step.
                    _arrowUpTimer = GARDETOR.Global.Core.TaskManagement.TimerFactory.Create(TimerArrowUpCallback, new TimeSpan(0, 0, 0, 0, 400), new TimeSpan(0, 0, 0, 0, 50), null);
                }
                else
                {
                    // A release without a running timer, for example when CanSwipe was false at
                    // press time, does nothing.
                    if (_arrowUpTimer != null)
                    {
                        _arrowUpTimer.Dispose();
                        _arrowUpTimer = null;
                    }
                }
            }
        }

        private void TimerArrowUpCallback(object userData)
        {
            ScrollDiscrete(ScrollDirection.Up);
        }

        public void ArrowDownIsPressedChanged(object sender, Behavior.StateChangedEventArgs e)
        {
            if (!CanSwipe) return;

            lock (this)
            {
                if (e.NewState)
                {
                    TimerArrowDownCallback(null);
                    _arrowDownTimer = GARDETOR.Global.Core.TaskManagement.TimerFactory.Create(TimerArrowDownCallback, new TimeSpan(0, 0, 0, 0, 400), new TimeSpan(0, 0, 0, 0, 50), null);
                }
                else
                {
                    if (_arrowDownTimer != null)
                    {
                        _arrowDownTimer.Dispose();
                        _arrowDownTimer = null;
                    }
                }
            }
        }

        private void TimerArrowDownCallback(object userData)
        {
            ScrollDiscrete(ScrollDirection.Down);
        }

        public void ArrowLeftIsPressedChanged(object sender, Behavior.StateChangedEventArgs e)
        {
            if (!CanSwipe) return;

            lock (this)
            {
                if (e.NewState)
                {
                    TimerArrowLeftCallback(null);
                    _arrowLeftTimer = GARDETOR.Global.Core.TaskManagement.TimerFactory.Create(TimerArrowLeftCallback, new TimeSpan(0, 0, 0, 0, 400), new TimeSpan(0, 0, 0, 0, 50), null);
                }
                else
                {
                    if (_arrowLeftTimer != null)
                    {
                        _arrowLeftTimer.Dispose();
                        _arrowLeftTimer = null;
                    }
                }
            }
        }

        private void TimerArrowLeftCallback(object userData)
        {
            ScrollDiscrete(ScrollDirection.Left);
        }

        public void ArrowRightIsPressedChanged(object sender, Behavior.StateChangedEventArgs e)
        {
            if (!CanSwipe) return;

            lock (this)
            {
                if (e.NewState)
                {
                    TimerArrowRightCallback(null);
                    _arrowRightTimer = GARDETOR.Global.Core.TaskManagement.TimerFactory.Create(TimerArrowRightCallback, new TimeSpan(0, 0, 0, 0, 400), new TimeSpan(0, 0, 0, 0, 50), null);
                }
                else
                {
                    if (_arrowRightTimer != null)
                    {
                        _arrowRightTimer.Dispose();
                        _arrowRightTimer = null;
                    }
                }
            }
        }

        private void TimerArrowRightCallback(object userData)
        {
            ScrollDiscrete(ScrollDirection.Right);
        }

        /// <summary>
        /// Scrolls one step: by line when CanContentScroll is set, and otherwise by _moveOffset
        /// pixels (20).
        /// </summary>
        private void ScrollDiscrete(ScrollDirection direction)
        {
            // Timer callbacks can arrive on another thread, so the call re-invokes itself through
            // the main-thread dispatcher before it touches the control.
            if (!GARDETOR.Global.Core.TaskManagement.ApplicationMainThreadDispatcher.CheckAccess())
            {
                GARDETOR.Global.Core.TaskManagement.ApplicationMainThreadDispatcher.Invoke(new ScrollDiscreteDelegate(ScrollDiscrete), direction);
                return;
            }

            // Checked again on each step, so turning CanSwipe off stops scrolling even while a
            // timer is still running.
            if (!CanSwipe) return;

            switch (direction)
            {
                case ScrollDirection.Left:
                    {
                        if (CanContentScroll)
                        {
                            LineLeft();
                        }
                        else
                        {
                            ScrollToHorizontalOffset(HorizontalOffset - _moveOffset);
                        }
                        break;
                    }
                case ScrollDirection.Right:
                    {
                        if (CanContentScroll)
                        {
                            LineRight();
                        }
                        else
                        {
                            ScrollToHorizontalOffset(HorizontalOffset + _moveOffset);
                        }
                        break;
                    }
                case ScrollDirection.Up:
                    {
                        if (CanContentScroll)
                        {
                            LineUp();
                        }
                        else
                        {
                            ScrollToVerticalOffset(VerticalOffset - _moveOffset);
                        }
                        break;
                    }
                case ScrollDirection.Down:
                    {
                        if (CanContentScroll)
                        {
                            LineDown();
                        }
                        else
                        {
                            ScrollToVerticalOffset(VerticalOffset + _moveOffset);
                        }
                        break;
                    }
                default:
                    {
                        throw new NotImplementedException();
                    }
            }
        }

        /// <summary>
        /// Lets ScrollDiscrete pass itself and its direction to the dispatcher's Invoke.
        /// </summary>
        private delegate void ScrollDiscreteDelegate(ScrollDirection direction);
    }
}
