/*
 * Adds and removes key traps, each a key with modifiers trapped globally or only in the current
 * process. Key down and key up events are declared for both scopes.
 */
using System;

namespace GARDETOR.Common.UI.InputDevice
{
  /// <summary>
  /// Flags combine bitwise, for example Alt | Control gives 1 + 4 = 5.
  /// </summary>
  [Flags]
  public enum KeyModifiers
  {
    None = 0,
    Alt = 1,
    Shift = 2,
    Control = 4
  }

  public delegate void KeyBoardManagerKeyDown(IKeyboardManager sender, KeyEventArgs eventArgs);
  public delegate void KeyBoardManagerKeyUp(IKeyboardManager sender, KeyEventArgs eventArgs);

  public enum KeyTrapMode
  {
    Global,
    Process
  }

  public interface IKeyboardManager
  {
    void AddKeyTrap(IKeyboardKeyInputInfo keyInputInfo, KeyTrapMode trapMode);
    void RemoveKeyTrap(IKeyboardKeyInputInfo keyInputInfo);

    event KeyBoardManagerKeyUp   KeyDownGlobal;
    event KeyBoardManagerKeyUp   KeyUpGlobal;

    event KeyBoardManagerKeyUp   KeyDownCurrentProcess;
    event KeyBoardManagerKeyUp   KeyUpCurrentProcess;
  }
}
