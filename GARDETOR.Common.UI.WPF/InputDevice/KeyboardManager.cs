using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

using GARDETOR.Common.Core;

namespace GARDETOR.Common.UI.InputDevice
{
    /// <summary>
    /// Traps keys through a low-level keyboard hook of Microsoft Windows. The hook is set while at least one key is
    /// trapped; it is set on the application main thread, whose message loop runs it. Keys pass on to the other
    /// applications as well.
    /// </summary>
    class KeyboardManager : IKeyboardManager
    {
        #region Properties and fields

        readonly object _keyTrapsLock = new object();

        /// <summary>
        /// The trapped keys with their trap mode; keys are compared with Equals (scan code, virtual key code, modifiers).
        /// </summary>
        readonly List<KeyValuePair<IKeyboardKeyInputInfo, KeyTrapMode>> _keyTraps = new List<KeyValuePair<IKeyboardKeyInputInfo, KeyTrapMode>>();

        /// <summary>
        /// Handle of the hook; IntPtr.Zero while no hook is set.
        /// </summary>
        IntPtr _hookHandle = IntPtr.Zero;

        /// <summary>
        /// The hook procedure, held here so that it is not collected while the hook is set.
        /// </summary>
        APIWin32.HookProc _hookProc;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="KeyboardManager"/> class.
        /// </summary>
        public KeyboardManager()
        {
            _hookProc = HookCallback;
        }

        #endregion

        #region Methods from IKeyboardManager

        /// <summary>
        /// Occurs when a key trapped in KeyTrapMode.Global is pressed.
        /// </summary>
        public event KeyBoardManagerKeyUp KeyDownGlobal;
        /// <summary>
        /// Occurs when a key trapped in KeyTrapMode.Global is released.
        /// </summary>
        public event KeyBoardManagerKeyUp KeyUpGlobal;
        /// <summary>
        /// Occurs when a key trapped in KeyTrapMode.Process is pressed while a window of this process has the input.
        /// </summary>
        public event KeyBoardManagerKeyUp KeyDownCurrentProcess;
        /// <summary>
        /// Occurs when a key trapped in KeyTrapMode.Process is released while a window of this process has the input.
        /// </summary>
        public event KeyBoardManagerKeyUp KeyUpCurrentProcess;

        /// <summary>
        /// Traps a key with its modifiers; the first trap sets the hook.
        /// </summary>
        /// <param name="keyInputInfo">The key and the modifiers held with it.</param>
        /// <param name="trapMode">Whether the key is trapped system-wide or only while this process has the input.</param>
        public void AddKeyTrap(IKeyboardKeyInputInfo keyInputInfo, KeyTrapMode trapMode)
        {
            lock (_keyTrapsLock)
            {
                _keyTraps.Add(new KeyValuePair<IKeyboardKeyInputInfo, KeyTrapMode>(keyInputInfo, trapMode));
                if (_hookHandle == IntPtr.Zero)
                {
                    SetHook();
                }
            }
        }

        /// <summary>
        /// Releases every trap of the key with its modifiers; releasing the last trap removes the hook.
        /// </summary>
        /// <param name="keyInputInfo">The key and the modifiers given to AddKeyTrap.</param>
        public void RemoveKeyTrap(IKeyboardKeyInputInfo keyInputInfo)
        {
            lock (_keyTrapsLock)
            {
                _keyTraps.RemoveAll(keyTrap => keyInputInfo.Equals(keyTrap.Key));
                if (_keyTraps.Count == 0 && _hookHandle != IntPtr.Zero)
                {
                    RemoveHook();
                }
            }
        }

        #endregion

        #region Private methods

        void SetHook()
        {
            if (!Global.Core.TaskManagement.ApplicationMainThreadDispatcher.CheckAccess())
            {
                Global.Core.TaskManagement.ApplicationMainThreadDispatcher.Invoke(new HookDelegate(SetHook));

                return;
            }

            using (Process process = Process.GetCurrentProcess())
            using (ProcessModule module = process.MainModule)
            {
                _hookHandle = APIWin32.SetWindowsHookEx(APIWin32.WH_KEYBOARD_LL, _hookProc, APIWin32.GetModuleHandle(module.ModuleName), 0);
            }
            if (_hookHandle == IntPtr.Zero)
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }
        }

        void RemoveHook()
        {
            if (!Global.Core.TaskManagement.ApplicationMainThreadDispatcher.CheckAccess())
            {
                Global.Core.TaskManagement.ApplicationMainThreadDispatcher.Invoke(new HookDelegate(RemoveHook));

                return;
            }

            APIWin32.UnhookWindowsHookEx(_hookHandle);
            _hookHandle = IntPtr.Zero;
        }

        /// <summary>
        /// Called by Windows for every key event while the hook is set.
        /// </summary>
        IntPtr HookCallback(int nCode, IntPtr wParam, IntPtr lParam)
        {
            if (nCode >= 0)
            {
                int message = wParam.ToInt32();
                bool isKeyDown = (message == APIWin32.WM_KEYDOWN) || (message == APIWin32.WM_SYSKEYDOWN);
                bool isKeyUp = (message == APIWin32.WM_KEYUP) || (message == APIWin32.WM_SYSKEYUP);
                if (isKeyDown || isKeyUp)
                {
                    var hookStruct = (APIWin32.KeyboardLowLevelHookStruct)Marshal.PtrToStructure(lParam, typeof(APIWin32.KeyboardLowLevelHookStruct));
                    OnKey(hookStruct.scanCode, GetModifiers(), isKeyDown);
                }
            }
            return APIWin32.CallNextHookEx(_hookHandle, nCode, wParam, lParam);
        }

        /// <summary>
        /// Raises the events of the traps that match the key and the modifiers held.
        /// </summary>
        void OnKey(int scanCode, KeyModifiers modifiers, bool isKeyDown)
        {
            List<KeyValuePair<IKeyboardKeyInputInfo, KeyTrapMode>> keyTraps;
            lock (_keyTrapsLock)
            {
                keyTraps = new List<KeyValuePair<IKeyboardKeyInputInfo, KeyTrapMode>>(_keyTraps);
            }

            bool isCurrentProcessActive = IsCurrentProcessActive();
            foreach (var keyTrap in keyTraps)
            {
                if ((keyTrap.Key.KeyInfo.HardwareScanCode != scanCode) || (keyTrap.Key.Modifiers != modifiers))
                {
                    continue;
                }

                var eventArgs = new KeyEventArgs(keyTrap.Key);
                if (keyTrap.Value == KeyTrapMode.Global)
                {
                    (isKeyDown ? KeyDownGlobal : KeyUpGlobal)?.Invoke(this, eventArgs);
                }
                else if (isCurrentProcessActive)
                {
                    (isKeyDown ? KeyDownCurrentProcess : KeyUpCurrentProcess)?.Invoke(this, eventArgs);
                }
            }
        }

        static KeyModifiers GetModifiers()
        {
            KeyModifiers modifiers = KeyModifiers.None;
            // The high bit of the key state is set while the key is down.
            if (APIWin32.GetAsyncKeyState(APIWin32.VK_MENU) < 0)
            {
                modifiers |= KeyModifiers.Alt;
            }
            if (APIWin32.GetAsyncKeyState(APIWin32.VK_SHIFT) < 0)
            {
                modifiers |= KeyModifiers.Shift;
            }
            if (APIWin32.GetAsyncKeyState(APIWin32.VK_CONTROL) < 0)
            {
                modifiers |= KeyModifiers.Control;
            }
            return modifiers;
        }

        /// <summary>
        /// Whether the window that has the input belongs to this process.
        /// </summary>
        static bool IsCurrentProcessActive()
        {
            uint processId;
            APIWin32.GetWindowThreadProcessId(APIWin32.GetForegroundWindow(), out processId);
            using (Process process = Process.GetCurrentProcess())
            {
                return processId == (uint)process.Id;
            }
        }

        delegate void HookDelegate();

        #endregion
    }
}
