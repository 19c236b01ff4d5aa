/*
 * Describes one physical key by name, virtual key code and hardware scan code, as built by
 * AKeyboardInfoFactory.CreateKeyInfo. Two keys count as equal when both codes match, whatever
 * their names.
 */
using System;

namespace GARDETOR.Common.UI.InputDevice
{
    internal class KeyboardKeyInfo : IKeyboardKeyInfo
    {
        #region Properties and fields

        public int HardwareScanCode { get; }

        public string Name { get; }

        public int VirtualKeyCode { get; }

        /// <summary>
        /// Optional override of the shown name; while it is null, DisplayName returns Name.
        /// </summary>
        private string _displayName;
        public string DisplayName
        {
            get { return _displayName == null ? Name : _displayName; }
            set { _displayName = value; }
        }

        #endregion

        #region Constructors

        public KeyboardKeyInfo(string name, int virtualKeyCode, int hardwareScanCode)
        {
            Name = name;
            VirtualKeyCode = virtualKeyCode;
            HardwareScanCode = hardwareScanCode;
        }

        #endregion

        #region Methods from object


        /// <summary>
        /// Only HardwareScanCode and VirtualKeyCode are compared, so keys that differ only in Name
        /// or DisplayName are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (base.Equals(obj))
            {
                return true;
            }

            IKeyboardKeyInfo info = obj as IKeyboardKeyInfo;
            if (info == null)
            {
                return false;
            }

            if (!HardwareScanCode.Equals(info.HardwareScanCode))
            {
                return false;
            }

            if (!VirtualKeyCode.Equals(info.VirtualKeyCode))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Using the scan code alone stays consistent with Equals, because equal keys always share
        /// a scan code.
        /// </summary>
        public override int GetHashCode()
        {
            return HardwareScanCode.GetHashCode();
        }

        #endregion
    }
}
