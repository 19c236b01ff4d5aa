/*
 * Two interactivity behaviors that attach to a FrameworkElement and turn mouse input into
 * view-model and attached-property state. PreviewBehavior mirrors hover: entering sets the
 * IsPreviewed attached property and, if the DataContext implements IPreviewableViewModel, its
 * IsPreviewed.Value to true, and leaving sets both to false. RightClickBehavior sends right-button
 * down and up through its AClickBehavior base's click cycle with a right-click flag, holding mouse
 * capture between the two. Both behaviors cache a cast of the DataContext when attached and after
 * every DataContextChanged, and drop it on detach.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;
using GARDETOR.Common.UI.ViewModels;

namespace GARDETOR.Common.UI.WPF.Behavior
{
    public class PreviewBehavior : System.Windows.Interactivity.Behavior<FrameworkElement>
    {
        /// <summary>
        /// Holds null whenever the DataContext is not an IPreviewableViewModel; hover then only
        /// updates the attached property.
        /// </summary>
        private IPreviewableViewModel _currentPreviewableViewModel;

        protected override void OnAttached()
        {
            AssociatedObject.MouseEnter += AssociatedObject_MouseEnter;
            AssociatedObject.MouseLeave += AssociatedObject_MouseLeave;

            AssociatedObject.DataContextChanged += AssociatedObject_DataContextChanged;
            // The DataContext may already be set before attaching, and DataContextChanged fires
            // only on later changes, so the handler is run once by hand; it ignores the empty
            // event args.
            AssociatedObject_DataContextChanged(AssociatedObject, new DependencyPropertyChangedEventArgs());

            base.OnAttached();
        }

        protected override void OnDetaching()
        {
            AssociatedObject.MouseEnter -= AssociatedObject_MouseEnter;
            AssociatedObject.MouseLeave -= AssociatedObject_MouseLeave;

            AssociatedObject.DataContextChanged -= AssociatedObject_DataContextChanged;
            // Clearing the cache stops a detached element from keeping a reference to its last
            // view model.
            _currentPreviewableViewModel = null;

            base.OnDetaching();
        }

        private void AssociatedObject_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            _currentPreviewableViewModel = AssociatedObject.DataContext as IPreviewableViewModel;
        }

        private void AssociatedObject_MouseLeave(object sender, MouseEventArgs e)
        {
            SetIsPreviewedInternal(false);
        }

        private void AssociatedObject_MouseEnter(object sender, MouseEventArgs e)
        {
            SetIsPreviewedInternal(true);
        }

        private void SetIsPreviewedInternal(bool state)
        {
            // The attached property is set even when no view model is present, so styles and
            // triggers on the element can react to hover on their own.
            SetIsPreviewed(AssociatedObject, state);
            if (_currentPreviewableViewModel != null)
            {
                _currentPreviewableViewModel.IsPreviewed.Value = state;
            }
        }

        /// <summary>
        /// Defaults to false, so an element that has never been hovered reads as not previewed.
        /// </summary>
        public static readonly DependencyProperty IsPreviewedProperty = DependencyProperty.RegisterAttached("IsPreviewed", typeof(bool), typeof(PreviewBehavior), new FrameworkPropertyMetadata(false));

        public static bool GetIsPreviewed(FrameworkElement element)
        {
            return (bool)element.GetValue(IsPreviewedProperty);
        }

        public static void SetIsPreviewed(FrameworkElement element, bool value)
        {
            element.SetValue(IsPreviewedProperty, value);
        }
    }

    public partial class RightClickBehavior : AClickBehavior
    {
        /// <summary>
        /// Started only on the non-right-click down path; right-button presses leave it untouched.
        /// </summary>
        private Stopwatch _stopWatch = new Stopwatch();
        /// <summary>
        /// Refreshed from the DataContext in the same way as in PreviewBehavior, and null when the
        /// cast fails.
        /// </summary>
        private IExecutableAlternativeViewModel _currentExecutableAlternativeViewModel;

        protected override void OnAttached()
        {
            AssociatedObject.MouseRightButtonDown += AssociatedObject_MouseRightButtonDown;
            AssociatedObject.MouseRightButtonUp += AssociatedObject_MouseRightButtonUp;

            AssociatedObject.DataContextChanged += AssociatedObject_DataContextChanged;
            AssociatedObject_DataContextChanged(AssociatedObject, new DependencyPropertyChangedEventArgs());

            base.OnAttached();
        }

        protected override void OnDetaching()
        {
            AssociatedObject.MouseRightButtonDown -= AssociatedObject_MouseRightButtonDown;
            AssociatedObject.MouseRightButtonUp -= AssociatedObject_MouseRightButtonUp;

            AssociatedObject.DataContextChanged -= AssociatedObject_DataContextChanged;
            _currentExecutableAlternativeViewModel = null;

            base.OnDetaching();
        }

        private void AssociatedObject_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            _currentExecutableAlternativeViewModel = AssociatedObject.DataContext as IExecutableAlternativeViewModel;
        }

        private void AssociatedObject_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A disabled element ignores the right button entirely, and the event stays unhandled
            // so it keeps routing.
            if (AssociatedObject.IsEnabled)
            {
                // Capture makes the matching up event reach this element even if the pointer has
                // moved off it.
                AssociatedObject.CaptureMouse();
                e.Handled = OnInputDeviceDown(true);
            }
        }

        private void AssociatedObject_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (AssociatedObject.IsEnabled)
                {
                    // The position is read relative to AssociatedObject before capture is released
                    // and then passed to the up logic.
                    var point = e.GetPosition(AssociatedObject);
                    AssociatedObject.ReleaseMouseCapture();
                    e.Handled = OnInputDeviceUp(point, true);
                }
            }
            catch (Exception err)
            {
                // Exceptions from the up handling are logged here instead of escaping the WPF
                // input event.
                Global.Core.BasicFrameDefault.EH.LogException(err);
            }
        }

        /// <summary>
        /// Forwards the base class's generic down path with isRightClick false, so that path starts
        /// the stopwatch.
        /// </summary>
        protected override bool OnInputDeviceDown()
        {
            return OnInputDeviceDown(false);
        }

        private bool OnInputDeviceDown(bool isRightClick)
        {
            // A second down before the cycle is reset returns true at once, so the repeat is
            // swallowed without touching state again.
            if (_inputDeviceDownEventHandled)
            {
                return true;
            }
            _inputDeviceDownEventHandled = true;

            if (!isRightClick)
            {
                _stopWatch.Start();
            }

            // Set properties...
            SetIsPressedInternal(AssociatedObject, true);
            // Resetting the up and lost-capture flags opens a fresh cycle for the next up event.
            _inputDeviceLostCaptureEventHandled = false;
            _inputDeviceUpEventHandled = false;
            _inputDeviceUpEventResult = false;
            return true;
        }

        /// <summary>
        /// Forwards the generic up path with isRightClick false.
        /// </summary>
        protected override bool OnInputDeviceUp(Point point)
        {
            return OnInputDeviceUp(point, false);
        }
    }

    /// <summary>
    /// Signatures for click notifications and pressed-state changes raised by the click behaviors.
    /// </summary>
    public delegate void ClickBehaviorClick(object sender, EventArgs e);
    public delegate void ClickBehaviorIsPressedChanged(object sender, StateChangedEventArgs e);
}
