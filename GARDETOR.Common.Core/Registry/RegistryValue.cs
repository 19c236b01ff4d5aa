/*
 * Represents one named value under a registry key. Each read and write opens the key anew through
 * InternalRegistryKey, and a local copy of the value stands in while the key is null or missing.
 * Both getting and setting Value are checked against the global security access manager for the
 * current user. That manager's AccessChanged events are forwarded when they concern this value's
 * ID, which is derived from key path and name. Writes that reach the registry raise ValueChanged
 * and then FireChanged.
 */
using System;

using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Registry;
using GARDETOR.Common.Core.Security;

namespace GARDETOR.Common.Core.Registry
{
    /// <summary>
    /// Stellt die Implementierung für einen Registrierungsschlüsselwert dar.
    /// </summary>
    internal class RegistryValue : AObservableClass, IRegistryValue
    {
        /// <summary>
        /// Erstellt eine neue Instanz der <see cref="RegistryValue"/> Klasse.
        /// </summary>
        /// <param name="key">Registrierungsschlüssel des Wertes.</param>
        /// <param name="name">Name des Registrierungsschlüsselwertes.</param>
        /// <param name="valueKind">Wertart des Registrierungsschlüsselwertes.</param>
        public RegistryValue(IRegistryKey key, string name, RegistryValueKindGI valueKind)
        {
            _key = key;
            _name = name;
            _valueKind = valueKind;

            // The handler is attached to the global access manager so that rights changes can be
            // relayed through this instance's AccessChanged event.
            Global.Core.Security.SecurityAccessManagerClassMember.AccessChanged += SecurityAccessManagerClassMember_AccessChanged;
        }

        /// <summary>
        /// Erstellt eine neue Instanz der <see cref="RegistryValue"/> Klasse.
        /// </summary>
        /// <param name="key">Registrierungsschlüssel des Wertes.</param>
        /// <param name="name">Name des Registrierungsschlüsselwertes.</param>
        /// <param name="value">Registrierungsschlüsselwert.</param>
        /// <param name="valueKind">Wertart des Registrierungsschlüsselwertes.</param>
        public RegistryValue(IRegistryKey key, string name, object value, RegistryValueKindGI valueKind)
        {
            _key = key;
            _name = name;
            _valueKind = valueKind;
            // The kind must be stored first, because the Value setter reads RegistryValueKind to
            // choose how to write. Going through the setter also runs the access check and writes
            // to the registry when a key is given.
            Value = value;

            Global.Core.Security.SecurityAccessManagerClassMember.AccessChanged += SecurityAccessManagerClassMember_AccessChanged;
        }

        private void SecurityAccessManagerClassMember_AccessChanged(ISecurityAccessManagerClassMember sender, ISecurityAccessControllable securityAccessControllable, ISecurityAccessSetClassMember accessSetClassMember)
        {
            // Only events whose ID equals this value's lowercased key-path-plus-name ID are
            // forwarded.
            if (!SecurityAccessManagerID.Equals(securityAccessControllable.SecurityAccessManagerID)) return;
            if (AccessChanged != null) AccessChanged(this, accessSetClassMember);
        }

        #region IRegistryValue Members

        public IRegistryKey Key
        {
            get
            {
                return _key;
            }
            internal set
            {
                // The cached ID is cleared so it is rebuilt from the new key path. The value is
                // read under the old key before _key is replaced and then written under the new
                // one, which moves it.
                _securityAccessManagerID = null;
                object val = Value;
                _key = value;
                Value = val;
            }
        }

        public bool Create()
        {
            // An existing value is left unchanged, and false is returned.
            if (Exists) return false;

            // The value does not exist yet, so this returns the kind passed to the constructor or
            // copied by Update.
            switch (RegistryValueKind)
            {
                case RegistryValueKindGI.DWord:
                case RegistryValueKindGI.QWord:
                case RegistryValueKindGI.Unknown:
                    // In the setter, Unknown writes without an explicit kind, so the registry
                    // infers the kind from the int 0.
                    Value = 0;
                    break;
                case RegistryValueKindGI.None:
                case RegistryValueKindGI.Binary:
                    Value = new byte[2];
                    break;
                case RegistryValueKindGI.String:
                case RegistryValueKindGI.ExpandString:
                    Value = "";
                    break;
                case RegistryValueKindGI.MultiString:
                    Value = new string[] { "", "" };
                    break;
                default:
                    throw new NotImplementedException();
            }

            return true;
        }

        public bool Remove()
        {
            // Checking Exists first keeps DeleteValue from failing on a missing name.
            if (!Exists) return false;

            using (InternalRegistryKey ik = new InternalRegistryKey(Key, true, false, Key.View))
            {
                if (ik == null || ik.Get == null) throw new RegistryKeyNotFoundException(Key.RootKey, Key.Key);
                ik.Get.DeleteValue(Name);
                return true;
            }
        }

        public RegistryValueKindGI RegistryValueKind
        {
            get
            {
                // For a missing value the last known kind is returned. Otherwise the stored kind
                // is read, cached in _valueKind and mapped across by numeric value through the
                // cast.
                if (!Exists) return _valueKind;

                using (InternalRegistryKey ik = new InternalRegistryKey(Key, false, false, Key.View))
                {
                    if (ik == null || ik.Get == null) throw new RegistryKeyNotFoundException(Key.RootKey, Key.Key);
                    _valueKind = (RegistryValueKindGI)ik.Get.GetValueKind(Name);
                    return _valueKind;
                }
            }
        }

        /// <summary>
        /// Aktualisiert den Registrierungseintrag.
        /// </summary>
        /// <param name="registryValue">Registrierungsschlüsselwert mit den neuen Werten.</param>
        public void Update(IRegistryValue registryValue)
        {
            ((IProperty)this).Update(registryValue);
        }

        #endregion

        IRegistryKey _key;

        RegistryValueKindGI _valueKind;

        #region IProperty Members

        public string Description
        {
            get
            {
                // When no description is set, it is built from the name, e.g. "RegistryValue
                // 'Port'".
                if (_description == null)
                    return "RegistryValue '" + Name + "'";
                return _description;
            }
            set
            {
                // Nothing fires when the description is unchanged, including when both are null.
                if (CompareHelper.CompareUsingEqualsConsideringNull(_description, value)) return;
                _description = value;
                FireChanged();
            }
        }

        private string _name = "";
        public string Name
        {
            get
            {
                return _name;
            }
        }

        public void Update(IProperty property)
        {
            IRegistryValue registryValue = property as IRegistryValue;
            if (registryValue == null)
            {
                // For a plain property only the value is copied and the current kind is kept.
                Value = property.Value;
                return;
            }
            
            // The copied kind governs the write only while the value does not exist yet. Otherwise
            // RegistryValueKind re-reads the stored kind in the setter and overwrites _valueKind.
            _valueKind = registryValue.RegistryValueKind;
            Value = registryValue.Value;
        }

        #endregion

        string _description;

        private object _securityAccessManagerID;
        public object SecurityAccessManagerID
        {
            get
            {
                // Built lazily and lowercased with no separator, e.g. key "Software\App" and name
                // "Port" give "software\appport". With no key only the name is used.
                if (_securityAccessManagerID == null)
                    _securityAccessManagerID = string.Format("{0}{1}", _key != null ? _key.Key : "", Name).ToLower();
                return _securityAccessManagerID;
            }
        }

        private object _internalValue;
        public event PropertyValueChanged ValueChanged;
        public event SecurityAccessControllableAccessChanged AccessChanged;
        public object Value
        {
            get
            {
                // The access check runs before any fallback or registry read.
                if (!Global.Core.Security.SecurityAccessManagerClassMember.HasAccessToPropertyGettersCurrentUser(this))
                    throw new System.UnauthorizedAccessException();

                // With no key or a missing key, the in-memory copy from the last set is returned.
                if (Key == null || !Key.IsExisting)
                    return _internalValue;

                using (InternalRegistryKey ik = new InternalRegistryKey(Key, false, false, Key.View))
                {
                    if (ik == null || ik.Get == null) throw new RegistryKeyNotFoundException(Key.RootKey, Key.Key);
                    // Returns null when no value with this name exists.
                    return ik.Get.GetValue(Name);
                }
            }
            set
            {
                if (!Global.Core.Security.SecurityAccessManagerClassMember.HasAccessToPropertySettersCurrentUser(this))
                    throw new System.UnauthorizedAccessException();

                object oldValue = _internalValue;
                // The local copy is updated before the key check, so values without a key still
                // keep what was set.
                _internalValue = value;

                if (Key == null) return;

                using (InternalRegistryKey ik = new InternalRegistryKey(Key, true, true, Key.View))
                {
                    if (ik == null || ik.Get == null) throw new RegistryKeyNotFoundException(Key.RootKey, Key.Key);
                    // With kind Unknown the registry picks the kind from the .NET type of the
                    // value, while other kinds are cast and written explicitly.
                    if (RegistryValueKind == RegistryValueKindGI.Unknown)
                    {
                        ik.Get.SetValue(Name, value);
                    }
                    else
                    {
                        ik.Get.SetValue(Name, value, (Microsoft.Win32.RegistryValueKind)RegistryValueKind);
                    }
                }

                // oldValue is the previous local copy, not what the registry held before.
                if (ValueChanged != null) ValueChanged(this, value, oldValue);
                FireChanged();
            }
        }

        public bool Exists
        {
            get
            {
                // A value exists only when its key exists, opens and returns a non-null value for
                // this name.
                if (Key == null || !Key.IsExisting) return false;

                using (InternalRegistryKey ik = new InternalRegistryKey(Key, false, false, Key.View))
                {
                    if (ik == null || ik.Get == null) return false;
                    if (ik.Get.GetValue(Name) == null) return false;
                }

                return true;
            }
        }
    }
}
