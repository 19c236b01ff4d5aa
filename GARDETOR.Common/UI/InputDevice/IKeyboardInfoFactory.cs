/*
 * Builds key information from a hardware scan code, then combines it with modifier flags into
 * input information.
 */
namespace GARDETOR.Common.UI.InputDevice
{
  public interface IKeyboardInfoFactory
  {
    IKeyboardKeyInfo CreateKeyInfo(int scanCode);

    IKeyboardKeyInputInfo CreateInputInfo(IKeyboardKeyInfo keyInfo, KeyModifiers modifiers);
  }
}
