using System.Windows;
using GARDETOR.Common.Core.TaskManagement;

namespace GARDETOR.Common.UI.WPF.Behavior
{
    public partial class RightClickBehavior
    {
        /// <summary>
        /// A right click, or a left press or touch held for the long-click duration (a touch has no right button),
        /// that ends on the element runs the view model's alternative execution and raises Click.
        /// </summary>
        private bool OnInputDeviceUp(Point point, bool isRightClick)
        {
            // A second up of the same gesture (touch promoted to mouse) gives the first result again.
            if (_inputDeviceUpEventHandled)
            {
                return _inputDeviceUpEventResult;
            }
            _inputDeviceUpEventHandled = true;
            _inputDeviceDownEventHandled = false;

            bool isAlternativeClick = isRightClick;
            if (!isRightClick)
            {
                isAlternativeClick = _stopWatch.Elapsed >= Global.UI.Information.LongClickDuration;
                _stopWatch.Reset();
            }

            if (isAlternativeClick &&
                point.X > 0 && point.X <= AssociatedObject.ActualWidth &&
                point.Y > 0 && point.Y <= AssociatedObject.ActualHeight)
            {
                if (_currentExecutableAlternativeViewModel != null)
                {
                    IThread thread = Global.Core.TaskManagement.ThreadFactory.Create(_currentExecutableAlternativeViewModel.ExecuteAlternative);
                    thread.Start();
                }

                RaiseClickEvent();

                _inputDeviceUpEventResult = true;
            }

            return _inputDeviceUpEventResult;
        }
    }
}
