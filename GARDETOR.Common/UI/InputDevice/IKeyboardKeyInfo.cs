/*
 * Describes one key by its virtual key code, hardware scan code, name and a changeable display
 * name.
 */
namespace GARDETOR.Common.UI.InputDevice
{
  public interface IKeyboardKeyInfo
  {
    int VirtualKeyCode { get; }
    int HardwareScanCode { get; }

    string Name { get; }
    string DisplayName { get; set; }
  }
}
