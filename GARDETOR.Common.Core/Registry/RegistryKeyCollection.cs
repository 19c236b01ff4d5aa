using System;
using System.Collections.Generic;

using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Registry;

namespace GARDETOR.Common.Core.Registry
{
    /// <summary>
    /// Repräsentiert eine Sammlung von Registrierungsschlüsseln.
    /// </summary>
    internal class RegistryKeyCollection : IRegistryKeyCollection, IEnumerator<IRegistryKey>
    {
        /// <summary>
        /// Erstellt eine neue Instanz der <see cref="RegistryKeyCollection"/> Klasse.
        /// </summary>
        /// <param name="parentKey">Übergeordneter Registrierungsschlüssel.</param>
        public RegistryKeyCollection(IRegistryKey parentKey)
        {
            _parentKey = parentKey;
        }

        /// <summary>
        /// Bestimmt, ob die Eigenschaftssammlung einen bestimmten Registrierungsschlüssel enthält.
        /// </summary>
        /// <param name="registryKeyName">Registrierungsschlüsselname.</param>
        /// <returns>
        /// <c>True</c> wenn die Eigenschaftssammlung einen Eigenschaft mit dem Namen <paramref name="registryKeyName"/> enthält; andernfalls, <c>false</c>.
        /// </returns>
        public bool Contains(string registryKeyName)
        {
            // Enumerates the subkey names once and compares case-insensitively, as registry key
            // names are; an absent parent yields an empty list, so the result is false rather than
            // an exception.
            lock (_lockObject)
            {
                foreach (string key in RegistryKeyNames)
                    if (key.Equals(registryKeyName, StringComparison.InvariantCultureIgnoreCase))
                        return true;
                return false;
            }
        }

        /// <summary>
        /// Liefert einen Registrierungsschlüssel zurück.
        /// </summary>
        /// <param name="registryKeyName">Name des Registrierungsschlüssels.</param>
        /// <returns>Registrierungsschlüssel.</returns>
        public IRegistryKey GetRegistryKey(string registryKeyName)
        {
            lock (_lockObject)
            {
                // An existing subkey is returned through the indexer; otherwise a key object for
                // the combined path is created, which need not exist in the registry yet.
                if (Contains(registryKeyName)) return this[registryKeyName];
                return Global.Core.Registry.RegistryFactory.CreateKey(Parent.RootKey, Parent.View, RegistryHelper.CombineKey(Parent.Key, registryKeyName));
            }
        }

        /// <summary>
        /// Liefert den übergeordneten Registrierungsschlüssel der Sammlung zurück.
        /// </summary>
        public IRegistryKey Parent
        {
            get
            {
                return _parentKey;
            }
        }

        /// <summary>
        /// Liefert die Registrierungsschlüsselnamen der Sammlung zurück.
        /// </summary>
        public IList<string> RegistryKeyNames
        {
            get
            {
                lock (_lockObject)
                {
                    // Opened read-only and without creating the key; a missing parent is logged
                    // and reported as an empty list instead of being thrown to the caller.
                    using (InternalRegistryKey ik = new InternalRegistryKey(Parent, false, false, Parent.View))
                    {
                        if (ik == null || ik.Get == null)
                        {
                            try
                            {
                                // The exception is thrown and caught at once only so that it
                                // carries a stack trace when it is logged.
                                throw new RegistryKeyNotFoundException(_parentKey.RootKey, _parentKey.Key);
                            }
                            catch (Exception ex)
                            {
                                Global.Core.BasicFrameDefault.EH.LogException(ex);
                            }
                            return new List<string>();
                        }

                        return new List<string>(ik.Get.GetSubKeyNames());
                    }
                }
            }
        }

        /// <summary>
        /// Entfernt einen Registrierungsschlüssel von der Sammlung. 
        /// </summary>
        /// <param name="registryKeyName">Registrierungsschlüsselname.</param>
        /// <returns>
        /// <c>True</c> wenn der Registrierungsschlüssel erfolgreich entfernt wurde. Andernfalls <c>False,</c> ist der Registrierungsschlüssel nicht in der Sammlung.
        /// </returns>
        public bool Remove(string registryKeyName)
        {
            lock (_lockObject)
            {
                // A missing parent key counts as success, since there is nothing left to remove.
                using (InternalRegistryKey ik = new InternalRegistryKey(Parent, true, false, Parent.View))
                {
                    if (ik == null || ik.Get == null)
                    {
                        return true;
                    }

                    try
                    {
                        // Passing true makes DeleteSubKey throw if the subkey is absent or still
                        // has subkeys of its own, so both cases end up as false.
                        ik.Get.DeleteSubKey(registryKeyName, true);
                        return true;
                    }
                    catch
                    {
                        // A null name is a caller error and is rethrown; every other failure is
                        // reported as false.
                        if (registryKeyName == null)
                            throw;
                        return false;
                    }
                }
            }
        }

        #region IRegistryKeyCollection Members

        /// <summary>
        /// Liefert den Registrierungsschlüssel mit dem Schlüsselnamen <paramref name="registryKeyName"/>.
        /// </summary>
        /// <param name="registryKeyName">Name des Registrierungsschlüssels.</param>
        /// <returns>Gefundener Registrierungsschlüssel.</returns>
        public IRegistryKey this[string registryKeyName]
        {
            get
            {
                lock (_lockObject)
                {
                    // The existence check comes first so that a missing key raises
                    // RegistryKeyNotFoundException instead of handing back a key object for a path
                    // that does not exist.
                    string newRegKeyName = RegistryHelper.CombineKey(Parent.Key, registryKeyName);
                    if (!RegistryHelper.ExistsKey(Parent.RootKey, Parent.View, newRegKeyName)) throw new RegistryKeyNotFoundException(Parent.RootKey, newRegKeyName);
                    return Global.Core.Registry.RegistryFactory.CreateKey(Parent.RootKey, Parent.View, newRegKeyName);
                }
            }
        }

        /// <summary>
        /// Aktualisiert die Sammlung.
        /// </summary>
        /// <param name="registryKeyCollection">Registrierungsschlüsselsammlung mit den neuen Daten.</param>
        public void Update(IRegistryKeyCollection registryKeyCollection)
        {
            ((IPropertySetCollection)this).Update(registryKeyCollection);
        }

        #endregion

        #region IPropertySetCollection Members

        /// <summary>
        /// Liefert die Namen der Eigenschaftssätze der Sammlung zurück.
        /// </summary>
        public IList<string> PropertySetNames
        {
            get
            {
                return RegistryKeyNames;
            }
        }

        IPropertySet IPropertySetCollection.this[string propertySetName]
        {
            get
            {
                return this[propertySetName];
            }
        }

        /// <summary>
        /// Aktualisiert die Sammlung.
        /// </summary>
        /// <param name="propertySetCollection">Eigenschaftssatzsammlung mit den neuen Daten.</param>
        public void Update(IPropertySetCollection propertySetCollection)
        {
            lock (_lockObject)
            {
                // Sets whose name already exists are merged into the existing key; the others are
                // created with all their values and nested sets.
                foreach (IPropertySet propertySet in propertySetCollection)
                {
                    if (((ICollection<IPropertySet>)this).Contains(propertySet))
                    {
                        this[propertySet.Name].Update(propertySet);
                    }
                    else
                    {
                        ((ICollection<IPropertySet>)this).Add(propertySet);
                    }
                }
            }
        }

        #endregion

        #region ICollection<IPropertySet> Members

        void ICollection<IPropertySet>.Add(IPropertySet item)
        {
            lock (_lockObject)
            {
                // The path is parent key plus item name, for example Parent.Key "Software\App" and
                // item "Cfg" give "Software\App\Cfg" if CombineKey joins with a backslash.
                IRegistryKey regKey = Global.Core.Registry.RegistryFactory.CreateKey(Parent.RootKey, Parent.View, RegistryHelper.CombineKey(Parent.Key, item.Name));

                // Opened with creation enabled so the new key exists before values and subkeys are
                // written into it; a failure is only logged and the copying still goes ahead.
                using (InternalRegistryKey ik = new InternalRegistryKey(regKey, false, true, regKey.View))
                {
                    if (ik == null || ik.Get == null) Global.Core.BasicFrameDefault.EH.LogException(new RegistryKeyNotFoundException(regKey.RootKey, regKey.Key));
                    // Values are copied first, then each nested set is added recursively through
                    // the subkey collection.
                    foreach (IProperty property in item) regKey.Add(property);
                    foreach (IPropertySet propertySet in item.PropertySets)
                        regKey.SubKeys.Add(propertySet);
                }
            }
        }

        void ICollection<IPropertySet>.Clear()
        {
            lock (_lockObject)
            {
                // The name list is read once at the start, so removing keys during the loop does
                // not change what is iterated.
                foreach (string registryKeyName in PropertySetNames) Remove(registryKeyName);
            }
        }

        bool ICollection<IPropertySet>.Contains(IPropertySet item)
        {
            return Contains(item.Name);
        }

        void ICollection<IPropertySet>.CopyTo(IPropertySet[] array, int arrayIndex)
        {
            throw new NotImplementedException();
        }

        int ICollection<IPropertySet>.Count
        {
            get
            {
                lock (_lockObject)
                {
                    // A missing parent is logged and counted as zero subkeys.
                    using (InternalRegistryKey ik = new InternalRegistryKey(Parent, false, false, Parent.View))
                    {
                        if (ik == null || ik.Get == null)
                        {
                            Global.Core.BasicFrameDefault.EH.LogException(new RegistryKeyNotFoundException(Parent.RootKey, Parent.Key));
                            return 0;
                        }

                        return ik.Get.SubKeyCount;
                    }
                }
            }
        }

        bool ICollection<IPropertySet>.IsReadOnly
        {
            get
            {
                return false;
            }
        }

        bool ICollection<IPropertySet>.Remove(IPropertySet item)
        {
            return Remove(item.Name);
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // Each call returns a separate enumerator over a snapshot of the subkey names, so
            // enumerations do not share a position.
            return GetEnumerator();
        }

        /// <summary>
        /// Liefert den Enumerator zurück.
        /// </summary>
        /// <returns>Enumerator.</returns>
        public IEnumerator<IRegistryKey> GetEnumerator()
        {
            foreach (string registryKeyName in RegistryKeyNames)
                yield return this[registryKeyName];
        }

        /// <summary>
        /// Liefert den Enumerator zurück.
        /// </summary>
        /// <returns>Enumerator.</returns>
        IEnumerator<IPropertySet> IEnumerable<IPropertySet>.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        #region IEnumerator<IRegistryKey> Members

        /// <summary>
        /// Liefert den Registrierungsschlüssel an der aktuellen Position des Enumerators zurück.
        /// </summary>
        public IRegistryKey Current
        {
            // Reads the name list afresh on every access, so keys added or removed during
            // enumeration move the position.
            get { return this[RegistryKeyNames[_enumeratorCount]]; }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Gibt den Enumerator frei.
        /// </summary>
        public void Dispose()
        { }

        #endregion

        #region IEnumerator Members

        object System.Collections.IEnumerator.Current
        {
            get { return (this as IEnumerator<IRegistryKey>).Current; }
        }

        /// <summary>
        /// Passt den Enumerator die nächste Position weiter.
        /// </summary>
        /// <returns><c>True</c> wenn die Position erfolgreich angepasst wurde; andernfalls, <c>False</c>.</returns>
        public bool MoveNext()
        {
            // The position starts at -1; the first call moves it to 0, and false is returned once
            // it reaches the current number of subkeys.
            if (RegistryKeyNames.Count == 0)
                return false;
            if (++_enumeratorCount >= RegistryKeyNames.Count)
                return false;
            return true;
        }

        /// <summary>
        /// Setzt den Enumberator auf die Anfangsposition zurück.
        /// </summary>
        public void Reset()
        {
            _enumeratorCount = -1;
        }

        #endregion

        private IRegistryKey _parentKey;
        int _enumeratorCount = -1;
        object _lockObject = new object();

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            IRegistryKeyCollection registryKeyCollection = obj as IRegistryKeyCollection;
            if (registryKeyCollection == null) return false;

            // Two collections count as equal when they have the same parent key, which matches
            // GetHashCode using the parent's hash.
            if (base.Equals(obj)) return true;
            if (Parent.Equals(registryKeyCollection.Parent)) return true;

            return false;
        }

        public override int GetHashCode()
        {
            if (Parent == null) return 0;
            return Parent.GetHashCode();
        }
    }
}
