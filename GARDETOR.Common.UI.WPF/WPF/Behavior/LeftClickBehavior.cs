/*
 * Adds left mouse button handling to the click base: a left press captures the mouse and starts a
 * press, and a release inside the element's bounds counts as a click. On a click, an
 * IExecutableViewModel found in the DataContext has Execute started on a thread from the thread
 * factory, and then Click is raised. The DataContext is read again whenever it changes, so the
 * target view model follows the element's data.
 */
using System;
using System.Windows;
using System.Windows.Input;
using GARDETOR.Common.Core.TaskManagement;
using GARDETOR.Common.UI.ViewModels;

namespace GARDETOR.Common.UI.WPF.Behavior
{
    public class LeftClickBehavior : AClickBehavior
    {
        private IExecutableViewModel _currentExecutableViewModel;

        protected override void OnAttached()
        {
            AssociatedObject.MouseLeftButtonDown += AssociatedObject_MouseLeftButtonDown;
            AssociatedObject.MouseLeftButtonUp += AssociatedObject_MouseLeftButtonUp;
            AssociatedObject.DataContextChanged += AssociatedObject_DataContextChanged;

            // Picks up the DataContext already present at attach time; the handler ignores its
            // arguments, so empty ones are passed.
            AssociatedObject_DataContextChanged(AssociatedObject, new DependencyPropertyChangedEventArgs());

            base.OnAttached();
        }

        protected override void OnDetaching()
        {
            AssociatedObject.MouseLeftButtonDown -= AssociatedObject_MouseLeftButtonDown;
            AssociatedObject.MouseLeftButtonUp -= AssociatedObject_MouseLeftButtonUp;
            AssociatedObject.DataContextChanged -= AssociatedObject_DataContextChanged;

            _currentExecutableViewModel = null;

            base.OnDetaching();
        }

        private void AssociatedObject_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            _currentExecutableViewModel = AssociatedObject.DataContext as IExecutableViewModel;
        }

        private void AssociatedObject_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (!AssociatedObject.IsEnabled)
                return;

            AssociatedObject.CaptureMouse();

            e.Handled = OnInputDeviceDown();
        }

        private void AssociatedObject_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (!AssociatedObject.IsEnabled)
                    return;

                Point p = e.GetPosition(AssociatedObject);

                // The position is taken before capture is released, so it is relative to the
                // element even if the pointer has left it.
                AssociatedObject.ReleaseMouseCapture();

                e.Handled = OnInputDeviceUp(p);
            }
            catch(Exception ex)
            {
                Global.Core.BasicFrameDefault.EH.LogException(ex);
            }
        }

        protected override bool OnInputDeviceDown()
        {
            // A repeated down while a press is active only reports handled and changes nothing.
            if (_inputDeviceDownEventHandled)
                return true;

            _inputDeviceDownEventHandled = true;

            SetIsPressedInternal(AssociatedObject, true);

            // Starting a press re-arms the lost-capture and up guards, and resets the cached up
            // result to false.
            _inputDeviceLostCaptureEventHandled = false;

            _inputDeviceUpEventHandled = false;
            _inputDeviceUpEventResult = false;

            return true;
        }

        protected override bool OnInputDeviceUp(Point point)
        {
            // A repeated up for the same press returns the first result without clicking again.
            if (_inputDeviceUpEventHandled)
                return _inputDeviceUpEventResult;

            _inputDeviceUpEventHandled = true;
            _inputDeviceDownEventHandled = false;

            // Bounds test with X in (0, ActualWidth] and Y in (0, ActualHeight]. For a 100-wide
            // element, X 50 clicks, while X 0 or X 120 does not and leaves the result false.
            if (point.X > 0 && point.X <= AssociatedObject.ActualWidth &&
                point.Y > 0 && point.Y <= AssociatedObject.ActualHeight)
            {
                if (_currentExecutableViewModel != null)
                {
                    // Execute is handed to a new thread and started, so the input handler does not
                    // wait for it to finish.
                    IThread thread = Global.Core.TaskManagement.ThreadFactory.Create(_currentExecutableViewModel.Execute);
                    thread.Start();
                }

                RaiseClickEvent();

                _inputDeviceUpEventResult = true;
            }

            return _inputDeviceUpEventResult;
        }
    }
}
