/*
 * Pairs a key with a set of modifier flags.
 */
namespace GARDETOR.Common.UI.InputDevice
{
  public interface IKeyboardKeyInputInfo
  {
    IKeyboardKeyInfo KeyInfo { get; }
    KeyModifiers Modifiers { get; }
  }
}
