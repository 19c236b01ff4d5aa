using System.Linq;

namespace GARDETOR.Common.UI.InputDevice
{
    /// <summary>
    /// Factory for keyboard information.
    /// </summary>
    public abstract class AKeyboardInfoFactory : IKeyboardInfoFactory
    {
        #region Methods for inheriting class

        /// <summary>
        /// Method for getting implementation specific key information.
        /// </summary>
        /// <param name="scanCode">Hardware scan code of the key.</param>
        /// <param name="virtualKeyCode">Output virtual key code.</param>
        /// <param name="name">Output name of the key.</param>
        protected abstract void GetKeyInfo(int scanCode, out int virtualKeyCode, out string name);

        #endregion

        #region Methods from IKeyboardInfoFactory

        /// <summary>
        /// The pair is only wrapped; keyInfo is not checked for null.
        /// </summary>
        public IKeyboardKeyInputInfo CreateInputInfo(IKeyboardKeyInfo keyInfo, KeyModifiers modifiers)
        {
            return new KeyboardKeyInputInfo(keyInfo, modifiers);
        }

        /// <summary>
        /// The derived class maps the scan code to a virtual key code and a name.
        /// </summary>
        public IKeyboardKeyInfo CreateKeyInfo(int scanCode)
        {
            int virtualKeyCode;
            string name;
            // Both out values come from the derived class; the scan code passed in is kept
            // unchanged.
            GetKeyInfo(scanCode, out virtualKeyCode, out name);
            return new KeyboardKeyInfo(name, virtualKeyCode, scanCode);
        }

        #endregion
    }
}
