/*
 * Exposes the factory for keyboard key information and the keyboard manager.
 */
namespace GARDETOR.Common.UI
{
  public interface IEnvironmentInputDevice
  {
    InputDevice.IKeyboardInfoFactory KeyboardInfoFactory { get; }
    InputDevice.IKeyboardManager     KeyboardManager { get; }
  }
}
