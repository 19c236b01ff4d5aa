/*
 * Pairs a keyboard key description with the modifier keys held with it, as returned by
 * AKeyboardInfoFactory.CreateInputInfo. It gives the pair value equality, so two separate objects
 * with equal key and equal modifiers compare equal.
 */
using System;

namespace GARDETOR.Common.UI.InputDevice
{
    internal class KeyboardKeyInputInfo : IKeyboardKeyInputInfo
    {
        #region Properties and fields

        public IKeyboardKeyInfo KeyInfo { get; }
        public KeyModifiers Modifiers { get; }

        #endregion

        #region Constructors

        public KeyboardKeyInputInfo(IKeyboardKeyInfo keyInfo, KeyModifiers modifiers)
        {
            KeyInfo = keyInfo;
            Modifiers = modifiers;
        }

        #endregion

        #region Methods from object

        /// <summary>
        /// The same reference returns true at once. Otherwise obj must implement
        /// IKeyboardKeyInputInfo and match on both KeyInfo, using the key's own Equals, and
        /// Modifiers.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (base.Equals(obj))
            {
                return true;
            }

            IKeyboardKeyInputInfo info = obj as IKeyboardKeyInputInfo;
            if (info == null)
            {
                return false;
            }

            if (!KeyInfo.Equals(info.KeyInfo))
            {
                return false;
            }

            if (!Modifiers.Equals(info.Modifiers))
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            // Hash built from the same values that Equals compares.
            unchecked
            {
                int hash = KeyInfo != null ? KeyInfo.GetHashCode() : 0;
                // Multiplying by an odd constant spreads the key hash before the modifiers are
                // mixed in, and unchecked lets the product wrap instead of throwing.
                return (hash * 397) ^ Modifiers.GetHashCode();
            }
        }

        #endregion
    }
}
