/*
 * A ScrollViewer that scrolls its content when the left mouse button is dragged, and that keeps
 * four bool dependency properties saying whether content lies beyond each edge. A drag begins in
 * the tunnelling button-down, which records the start point. Mouse moves then go through Scroll,
 * which first needs CheckForGesture to see movement past SwipeRecognitionThreshold, and which then
 * captures the mouse. The tunnelling button-up ends the drag. Once loaded, scroll, size and layout
 * events recompute the edge flags. OnScrollChanged also moves the offset by SymbolExtent near each
 * edge, and skips that move once per axis when UpdateDirectionSymbols asks it to.
 */
using System.Linq;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Input;

namespace GARDETOR.Common.UI.WPF.CustomControls
{
    /// <summary>
    /// A scroll viewer controll with swipe content direction symbols.
    /// </summary>
    public class ScrollViewerSwipe : System.Windows.Controls.ScrollViewer
    {
        /// <summary>
        /// Identifies the SymbolExtent dependency property.
        /// </summary>
        public static readonly DependencyProperty SymbolExtentProperty = DependencyProperty.Register("SymbolExtent", typeof(double), typeof(ScrollViewerSwipe), new PropertyMetadata(17.0));

        /// <summary>
        /// Identifies the ShowVerticalUpSymbol dependency property.
        /// </summary>
        public static readonly DependencyProperty ShowVerticalUpSymbolProperty = DependencyProperty.Register("ShowVerticalUpSymbol", typeof(bool), typeof(ScrollViewerSwipe), new PropertyMetadata(false));

        /// <summary>
        /// Identifies the ShowVerticalDownSymbol dependency property.
        /// </summary>
        public static readonly DependencyProperty ShowVerticalDownSymbolProperty = DependencyProperty.Register("ShowVerticalDownSymbol", typeof(bool), typeof(ScrollViewerSwipe), new PropertyMetadata(false));

        /// <summary>
        /// Identifies the ShowHorizontalLeftSymbol dependency property.
        /// </summary>
        public static readonly DependencyProperty ShowHorizontalLeftSymbolProperty = DependencyProperty.Register("ShowHorizontalLeftSymbol", typeof(bool), typeof(ScrollViewerSwipe), new PropertyMetadata(false));

        /// <summary>
        /// Identifies the ShowHorizontalRightSymbol dependency property.
        /// </summary>
        public static readonly DependencyProperty ShowHorizontalRightSymbolProperty = DependencyProperty.Register("ShowHorizontalRightSymbol", typeof(bool), typeof(ScrollViewerSwipe), new PropertyMetadata(false));

        /// <summary>
        /// Identifies the IsScrollOffsetAtStart dependency property.
        /// </summary>
        public static readonly DependencyProperty IsScrollOffsetAtStartProperty = DependencyProperty.Register("IsScrollOffsetAtStart", typeof(bool), typeof(ScrollViewerSwipe), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, IsScrollOffsetAtStartChanged));

        /// <summary>
        /// Identifies the CanSwipe dependency property.
        /// </summary>
        public static readonly DependencyProperty CanSwipeProperty = DependencyProperty.Register("CanSwipe", typeof(bool), typeof(ScrollViewerSwipe), new PropertyMetadata(true));

        /// <summary>
        /// Identifies the SwipeRecognitionThreshold dependency property.
        /// </summary>
        public static readonly DependencyProperty SwipeRecognitionThresholdProperty = DependencyProperty.Register("SwipeRecognitionThreshold", typeof(double), typeof(ScrollViewerSwipe), new PropertyMetadata(15.0));

        /// <summary>
        /// Identifies the SwipeContentScrollThreshold dependency property.
        /// </summary>
        public static readonly DependencyProperty SwipeContentScrollThresholdProperty = DependencyProperty.Register("SwipeContentScrollThreshold", typeof(double), typeof(ScrollViewerSwipe), new PropertyMetadata(50.0));

        /// <summary>
        /// Position of the last left press. CheckForGesture measures from here to decide whether a
        /// drag has begun.
        /// </summary>
        private System.Windows.Point _gestureStartPoint;
        /// <summary>
        /// Point from which the next scroll step is measured. In content-scroll mode it only moves
        /// when a line step fires, so small drags add up.
        /// </summary>
        private System.Windows.Point _lastScrollPoint;
        /// <summary>
        /// Becomes true once a drag passes the recognition threshold. It stays true until the
        /// button is released, so the threshold is checked only once per drag.
        /// </summary>
        private bool _isGesture;
        /// <summary>
        /// Records whether CaptureMouse succeeded, so that StopGestureMode releases only a capture
        /// this control took.
        /// </summary>
        private bool _mouseCaptured;
        /// <summary>
        /// Scrollable sizes seen by the last CheckForUpdateDirctionSymbols. Layout passes that
        /// leave both unchanged skip recomputing the flags.
        /// </summary>
        private double _lastScrollableHeightCheckForUpdate = 0;
        private double _lastScrollableWidthCheckForUpdate = 0;
        /// <summary>
        /// Set by UpdateDirectionSymbols when the down or right flag turns off. The next
        /// OnScrollChanged then skips its edge moves for that axis once, and always clears the flag
        /// again.
        /// </summary>
        private bool _ignoreNextScrollChangeVertical = false;
        private bool _ignoreNextScrollChangeHorizontal = false;
        /// <summary>
        /// Scrollable sizes from the previous OnScrollChanged. They tell a shrink of the content
        /// apart from a plain scroll in the end-of-range step.
        /// </summary>
        private double _lastScrollableHeight = 0;
        private double _lastScrollableWidth = 0;

        /// <summary>
        /// Static constructor of the ScrollViewerSwipe class.
        /// </summary>
        static ScrollViewerSwipe()
        {
            // Makes the control look up a style keyed by its own type instead of the ScrollViewer
            // style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ScrollViewerSwipe), new FrameworkPropertyMetadata(typeof(ScrollViewerSwipe)));
        }

        /// <summary>
        /// Initializes a new instance of the ScrollViewerSwipe class.
        /// </summary>
        public ScrollViewerSwipe()
        {
            // The scroll, size and layout handlers are attached only when the control is loaded,
            // so the edge flags are not updated before then.
            Loaded += ScrollViewerSwipe_Loaded;
        }

        private void ScrollViewerSwipe_Loaded(object sender, RoutedEventArgs e)
        {
            ScrollChanged += ScrollViewerSwipe_ScrollChanged;
            SizeChanged += ScrollViewerSwipe_SizeChanged;
            LayoutUpdated += ScrollViewerSwipe_LayoutUpdated;
            // This stores a local value equal to the registered default of 17. A local value takes
            // precedence over a style setter.
            SymbolExtent = 17;
        }

        private void ScrollViewerSwipe_LayoutUpdated(object sender, System.EventArgs e)
        {
            CheckForUpdateDirctionSymbols();
        }

        private void ScrollViewerSwipe_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            CheckForUpdateDirctionSymbols();
        }

        /// <summary>
        /// Recomputes the edge flags only when ScrollableHeight or ScrollableWidth changed since
        /// the last check. Both remembered sizes start at 0, so content that fits in both
        /// directions returns early here and keeps the flags at their default of false.
        /// </summary>
        private void CheckForUpdateDirctionSymbols()
        {
            if (_lastScrollableHeightCheckForUpdate == ScrollableHeight && _lastScrollableWidthCheckForUpdate == ScrollableWidth)
            {
                return;
            }

            _lastScrollableHeightCheckForUpdate = ScrollableHeight;
            _lastScrollableWidthCheckForUpdate = ScrollableWidth;

            this.UpdateDirectionSymbols(0, 0);
        }

        /// <summary>
        /// The ScrollChanged event is raised by base.OnScrollChanged. This handler therefore runs
        /// after the edge moves in OnScrollChanged, and any ignore flag it sets applies to the
        /// following scroll change.
        /// </summary>
        private void ScrollViewerSwipe_ScrollChanged(object sender, System.Windows.Controls.ScrollChangedEventArgs e)
        {
            this.UpdateDirectionSymbols(e.VerticalChange, e.HorizontalChange);
        }

        /// <summary>
        /// Occurs when the scroll offset changed.
        /// </summary>
        protected override void OnScrollChanged(System.Windows.Controls.ScrollChangedEventArgs e)
        {
            double verticalChange = e.VerticalChange;
            double horizontalChange = e.HorizontalChange;

            // Before arrange is valid, base handling runs here as well as at the end of the
            // method.
            if (!IsArrangeValid)
            {
                base.OnScrollChanged(e);
            }

            // True only when both offsets are 0. Setting it true triggers
            // IsScrollOffsetAtStartChanged, whose scroll to the top-left is then already where the
            // content is.
            IsScrollOffsetAtStart = VerticalOffset == 0 && HorizontalOffset == 0;

            if (!_ignoreNextScrollChangeVertical)
            {
                // VerticalOffset minus the change is the offset before this scroll, so this fires
                // when content first leaves the top. The target adds SymbolExtent. For example, a
                // 10 px move from 0 targets 10 + 17 = 27.
                if (verticalChange > 0 && VerticalOffset - verticalChange == 0)
                {
                    ScrollToVerticalOffset(verticalChange + SymbolExtent);
                }

                // While scrolling up, an offset within SymbolExtent of the top snaps to 0. For
                // example, offset 12 with extent 17 gives 12 - 17 <= 0.
                if (verticalChange < 0 && VerticalOffset - SymbolExtent <= 0)
                {
                    ScrollToTop();
                }

                // While scrolling down, an offset within SymbolExtent of the end snaps to the end.
                // For example, with ScrollableHeight 300, offset 290 gives 290 + 17 >= 300.
                if (verticalChange > 0 && VerticalOffset < ScrollableHeight && VerticalOffset + SymbolExtent >= ScrollableHeight)
                {
                    ScrollToBottom();
                }

                // Normalize if extent changed by itmes removed
                if (_lastScrollableHeight == ScrollableHeight && verticalChange < 0 && VerticalOffset - verticalChange >= ScrollableHeight)
                {
                    // This fires only when the scrollable height is unchanged and the previous
                    // offset was at or past the end. The target is the change counted back from
                    // ScrollableHeight.
                    ScrollToVerticalOffset(ScrollableHeight + verticalChange);
                }
            }

            // Stored after the comparison above, so the next call compares against this scroll's
            // height. Clearing the ignore flag limits the skip to one call.
            _lastScrollableHeight = ScrollableHeight;
            _ignoreNextScrollChangeVertical = false;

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
        /// Computes each flag from the offsets and the scrollable sizes, and writes only when it
        /// differs from the stored value. For example, with ScrollableHeight 300, offset 0 gives up
        /// false and down true, while offset 300 gives up true and down false and sets the vertical
        /// ignore flag.
        /// </summary>
        private void UpdateDirectionSymbols(double verticalChange, double horizontalChange)
        {
            bool showSymbol = VerticalOffset > 0;

            if (showSymbol != ShowVerticalUpSymbol)
            {
                ShowVerticalUpSymbol = showSymbol;
            }

            showSymbol = VerticalOffset < ScrollableHeight;

            if (showSymbol != ShowVerticalDownSymbol)
            {
                ShowVerticalDownSymbol = showSymbol;

                // When the vertical scroll bar is visible, the setter stores false. This
                // comparison then differs on every update while content remains below, so the
                // ignore flag is set on each one.
                if (!ShowVerticalDownSymbol)
                {
                    _ignoreNextScrollChangeVertical = true;
                }
            }

            showSymbol = HorizontalOffset > 0;

            if (showSymbol != ShowHorizontalLeftSymbol)
            {
                ShowHorizontalLeftSymbol = showSymbol;
            }

            showSymbol = HorizontalOffset < ScrollableWidth;

            if (showSymbol != ShowHorizontalRightSymbol)
            {
                ShowHorizontalRightSymbol = showSymbol;

                if (!ShowHorizontalRightSymbol)
                {
                    _ignoreNextScrollChangeHorizontal = true;
                }
            }
        }

        /// <summary>
        /// Distance of the symbols from the borders.
        /// </summary>
        public double SymbolExtent
        {
            get
            {
                return (double)GetValue(SymbolExtentProperty);
            }
            set
            {
                SetValue(SymbolExtentProperty, value);
            }
        }

        /// <summary>
        /// Whether the vertical up symbol is shown.
        /// </summary>
        public bool ShowVerticalUpSymbol
        {
            get
            {
                return (bool)GetValue(ShowVerticalUpSymbolProperty);
            }
            set
            {
                // This rule sits in the CLR setter, so it applies only to assignments made through
                // this property. A binding or a direct SetValue stores the value unchanged.
                if (this.ComputedVerticalScrollBarVisibility == Visibility.Visible)
                {
                    value = false;
                }

                SetValue(ShowVerticalUpSymbolProperty, value);
            }
        }

        /// <summary>
        /// Whether the vertical down symbol is shown.
        /// </summary>
        public bool ShowVerticalDownSymbol
        {
            get
            {
                return (bool)GetValue(ShowVerticalDownSymbolProperty);
            }
            set
            {
                if (this.ComputedVerticalScrollBarVisibility == Visibility.Visible)
                {
                    value = false;
                }

                SetValue(ShowVerticalDownSymbolProperty, value);
            }
        }

        /// <summary>
        /// Whether the horizontal left symbol is shown.
        /// </summary>
        public bool ShowHorizontalLeftSymbol
        {
            get
            {
                return (bool)GetValue(ShowHorizontalLeftSymbolProperty);
            }
            set
            {
                if (this.ComputedHorizontalScrollBarVisibility == Visibility.Visible)
                {
                    value = false;
                }

                SetValue(ShowHorizontalLeftSymbolProperty, value);
            }
        }

        /// <summary>
        /// Whether the horizontal right symbol is shown.
        /// </summary>
        public bool ShowHorizontalRightSymbol
        {
            get
            {
                return (bool)GetValue(ShowHorizontalRightSymbolProperty);
            }
            set
            {
                if (this.ComputedHorizontalScrollBarVisibility == Visibility.Visible) 
                { 
                    value = false;
                }

                SetValue(ShowHorizontalRightSymbolProperty, value);
            }
        }

        /// <summary>
        /// Whether the scoll offset is at start
        /// </summary>
        public bool IsScrollOffsetAtStart
        {
            get { return (bool)GetValue(IsScrollOffsetAtStartProperty); }
            set { SetValue(IsScrollOffsetAtStartProperty, value); }
        }

        /// <summary>
        /// Setting the property to true, for example from a two-way binding source, resets both
        /// offsets to the start. Setting it to false does not scroll.
        /// </summary>
        private static void IsScrollOffsetAtStartChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.OldValue.Equals(e.NewValue))
            {
                return;
            }

            var sv = (ScrollViewerSwipe)d;

            if (((bool)e.NewValue))
            {
                sv.ScrollToTop();
                sv.ScrollToLeftEnd();
            }
        }


        /// <summary>
        /// Whether the swipe is enabled.
        /// </summary>
        public bool CanSwipe
        {
            get
            {
                return (bool)GetValue(CanSwipeProperty);
            }
            set
            {
                SetValue(CanSwipeProperty, value);
            }
        }

        /// <summary>
        /// Pixel count for the swipe recognition.
        /// </summary>
        public double SwipeRecognitionThreshold
        {
            get
            {
                return (double)GetValue(SwipeRecognitionThresholdProperty);
            }
            set
            {
                SetValue(SwipeRecognitionThresholdProperty, value);
            }
        }

        /// <summary>
        /// Pixel count for content scrolling.
        /// </summary>
        public double SwipeContentScrollThreshold
        {
            get
            {
                return (double)GetValue(SwipeContentScrollThresholdProperty);
            }
            set
            {
                SetValue(SwipeContentScrollThresholdProperty, value);
            }
        }

        /// <summary>
        /// Occurs when the mouse is moved over this control.
        /// </summary>
        /// <param name="e">Mouse event arguments.</param>
        protected override void OnMouseMove(System.Windows.Input.MouseEventArgs e)
        {
            // The drag is followed only while the left button is held and CanSwipe is true. Base
            // handling always runs.
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed && CanSwipe)
            {
                Scroll(e);
            }

            base.OnMouseMove(e);
        }

        /// <summary>
        /// Occurs from the mouses left button pushing from a mouse over this ScrollViewer with a tunnel event.
        /// </summary>
        /// <param name="e">Mouse button event arguments.</param>
        protected override void OnPreviewMouseLeftButtonDown(System.Windows.Input.MouseButtonEventArgs e)
        {
            // The tunnelling event reaches this viewer before its children, so the start point is
            // recorded even when a child handles the press.
            this.StartGestureMode(e);
            base.OnPreviewMouseLeftButtonDown(e);
        }

        /// <summary>
        /// Occurs from the mouses left button releasing from a mouse over this ScrollViewer with a tunnel event.
        /// </summary>
        /// <param name="e">Mouse button event arguments.</param>
        protected override void OnPreviewMouseLeftButtonUp(System.Windows.Input.MouseButtonEventArgs e)
        {
            // Handling the tunnelling release stops it from reaching children as an unhandled
            // button-up, so a drag does not end as a click on the content.
            if (_isGesture)
            {
                e.Handled = true;
            }

            // Runs after the check above, because StopGestureMode clears _isGesture.
            this.StopGestureMode(e);
            base.OnPreviewMouseLeftButtonUp(e);
        }

        /// <summary>
        /// Resets only the points. _isGesture was already cleared by the previous release.
        /// </summary>
        private void StartGestureMode(System.Windows.Input.MouseEventArgs e)
        {
            _gestureStartPoint = e.GetPosition(this);
            _lastScrollPoint = _gestureStartPoint;
        }

        private void StopGestureMode(System.Windows.Input.MouseButtonEventArgs e)
        {
            _isGesture = false;

            if (_mouseCaptured)
            {
                _mouseCaptured = false;
                ReleaseMouseCapture();
            }
        }

        /// <summary>
        /// When another element holds mouse capture, no drag is recognised, unless that element is
        /// a LabelClickable. A press on such a label can still become a drag, and capturing the
        /// mouse here takes capture away from the label. The movement is counted only on axes whose
        /// scroll bar visibility is not Disabled. For example, with a threshold of 15, moving from
        /// Y 100 to Y 80 gives a delta of 20 and starts a drag.
        /// </summary>
        private bool CheckForGesture(System.Windows.Input.MouseEventArgs e)
        {
            if (_isGesture)
            {
                return true;
            }

            if (Mouse.Captured != null && !(Mouse.Captured is LabelClickable))
            {
                return false;
            }

            System.Windows.Point currentPoint = e.GetPosition(this);
            double deltaX = _gestureStartPoint.X - currentPoint.X;
            double deltaY = _gestureStartPoint.Y - currentPoint.Y;

            if ((HorizontalScrollBarVisibility != System.Windows.Controls.ScrollBarVisibility.Disabled && System.Math.Abs(deltaX) > SwipeRecognitionThreshold) ||
                (VerticalScrollBarVisibility != System.Windows.Controls.ScrollBarVisibility.Disabled && System.Math.Abs(deltaY) > SwipeRecognitionThreshold))

            {
                _isGesture = true;

                if (!_mouseCaptured)
                {
                    // If capture fails, the field stays false, and capture is tried again on the
                    // next move.
                    _mouseCaptured = CaptureMouse();
                }
            }

            return _isGesture;
        }

        private void Scroll(System.Windows.Input.MouseEventArgs e)
        {
            if (!CheckForGesture(e))
            {
                return;
            }

            System.Windows.Point currentPoint = e.GetPosition(this);
            // The change is the last point minus the current point, so dragging upward gives a
            // positive change and increases the offset.
            double horizontalChange = _lastScrollPoint.X - currentPoint.X;
            double verticalChange = _lastScrollPoint.Y - currentPoint.Y;

            // In item-based scrolling, a step of one line fires each time the accumulated drag
            // passes SwipeContentScrollThreshold. For example, with a threshold of 50, moves of 30
            // and then 25 give 55 and fire LineDown.
            if (CanContentScroll)
            {
                if (System.Math.Abs(horizontalChange) > SwipeContentScrollThreshold)
                {
                    if (horizontalChange > 0)
                    {
                        LineRight();
                    }
                    else
                    {
                        LineLeft();
                    }

                    _lastScrollPoint = currentPoint;
                }

                if (System.Math.Abs(verticalChange) > SwipeContentScrollThreshold)
                {
                    if (verticalChange > 0)
                    {
                        LineDown();
                    }
                    else
                    {
                        LineUp();
                    }

                    // Both axes reset the same point, so a step on one axis also discards any
                    // movement gathered on the other.
                    _lastScrollPoint = currentPoint;
                }
            }
            else
            {
                // In pixel scrolling, the offset follows each move directly, and the point
                // advances on every call.
                _lastScrollPoint = currentPoint;

                ScrollToHorizontalOffset(HorizontalOffset + horizontalChange);
                ScrollToVerticalOffset(VerticalOffset + verticalChange);
            }
        }
    }
}
