/*
 * Represents one Windows registry key as a property set whose properties are its values and whose
 * sub sets are its subkeys, and lets callers enumerate those values. No native handle is kept:
 * each member opens the key afresh through InternalRegistryKey, which closes it at the end of the
 * using block. Writes are serialized on _lockObject. RegistryHelper does the creating and
 * existence checks, and Global.Core.Registry.RegistryFactory makes the value and parent objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.Win32;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Licensing;
using GARDETOR.Global;

namespace GARDETOR.Common.Core.Registry
{
  ///<summary>
  ///  Stellt die Daten von einem Schlüssel (Key) der Windows-Registry dar und erlaubt den Zugriff auf die <see cref="RegistryValues">Schlüsselinhalte.</see>
  ///</summary>
  internal class RegistryKey : AObservableClass, IRegistryKey, IEnumerator<IRegistryValue>
  {
    #region Variables

    private readonly RootKey _rootKey;
    private readonly string _key;
    /// <summary>
    /// Filled on the first read of Parent and reused afterwards.
    /// </summary>
    private IRegistryKey _parent;
    private readonly object _lockObject = new object();
    /// <summary>
    /// Created on the first read of SubKeys.
    /// </summary>
    private IRegistryKeyCollection _registryKeyCollection = null;
    /// <summary>
    /// Null means Description builds its text from the key's current contents.
    /// </summary>
    private string _description = null;
    /// <summary>
    /// Position of the built-in enumerator; -1 means before the first value.
    /// </summary>
    private int _enumeratorCount = -1;

    #endregion

    #region C'tor

    public RegistryKey(RootKey rootKey, string key, RegistryKeyView view)
    {
      _rootKey = rootKey;
      _key = key;
      View = view;
    }

    #endregion

    #region IRegistryKey

    /// <summary>
    /// Compares names case-insensitively against RegistryValueNames, so a missing key gives false.
    /// </summary>
    public bool Contains(string registryValueName)
    {
      return ((IPropertySet) this).Contains(registryValueName);
    }

    public void Create()
    {
      lock (_lockObject)
      {
        RegistryHelper.CreateKey(RootKey, View, Key);
      }
    }

    /// <summary>
    /// The factory returns null while the authorization manager isn't initialized, so this method
    /// needs the manager initialized before it is called.
    /// </summary>
    public IRegistryValue CreateValue(string registryValueName, RegistryValueKindGI valueKind)
    {
      lock (_lockObject)
      {
        IRegistryValue registryValue = Global.Core.Registry.RegistryFactory.CreateValue(this, registryValueName, valueKind);

        registryValue.Create();

        return registryValue;
      }
    }

    public IRegistryValue CreateValue(string registryValueName, RegistryValueKindGI valueKind, object value)
    {
      lock (_lockObject)
      {
        IRegistryValue registryValue = Global.Core.Registry.RegistryFactory.CreateValue(this, registryValueName, valueKind, value);

        registryValue.Create();

        return registryValue;
      }
    }

    public bool IsExisting
    {
      get { return RegistryHelper.ExistsKey(RootKey, View, Key); }
    }

    public string Key
    {
      get { return _key; }
    }

    /// <summary>
    /// Derived from Key: "Software\App\Sub" has the parent "Software\App". An empty key, or one
    /// without a backslash, has no parent and returns null. That null isn't cached, so the check
    /// repeats on each read. The parent keeps this key's root and view.
    /// </summary>
    public IRegistryKey Parent
    {
      get
      {
        lock (_lockObject)
        {
          if (_parent == null)
          {
            if (string.IsNullOrEmpty(Key) || !Key.Contains(RegistryHelper.KeySeparator))
            {
              return null;
            }

            string parentKey = RegistryHelper.SeparateLastElement(Key)[0];

            _parent = Global.Core.Registry.RegistryFactory.CreateKey(RootKey, View, parentKey);
          }

          return this._parent;
        }
      }
    }

    /// <summary>
    /// A missing key doesn't throw: a RegistryKeyNotFoundException is created only to be logged,
    /// and an empty list comes back. Each read opens the key again and returns a new list.
    /// </summary>
    public IList<string> RegistryValueNames
    {
      get
      {
        using (var internalRegistryKey = new InternalRegistryKey(this, false, false, View))
        {
          if (internalRegistryKey == null || internalRegistryKey.Get == null)
          {
            try { throw new RegistryKeyNotFoundException(RootKey, Key); }
            catch (Exception e)
            { Global.Core.BasicFrameDefault.EH.LogException(e); }
            return new List<string>();
          }
          return new List<string>(internalRegistryKey.Get.GetValueNames());
        }
      }
    }

    /// <summary>
    /// A missing key or a missing value returns false. DeleteValue runs with throwOnMissingValue
    /// true, and the catch turns a missing value into false. A null name is rethrown.
    /// </summary>
    public bool Remove(string registryValueName)
    {
      lock (_lockObject)
      {
        using (var internalRegistryKey = new InternalRegistryKey(this, true, false, View))
        {
          if (internalRegistryKey == null || internalRegistryKey.Get == null)
          {
            return false;
          }

          try
          {
            internalRegistryKey.Get.DeleteValue(registryValueName, true);
            return true;
          }
          catch 
          {
            if (registryValueName == null)
              throw;
            return false;
          }
        }
      }
    }

    public RootKey RootKey
    {
      get { return _rootKey; }
    }

    /// <summary>
    /// Created once and then reused; the lazy creation isn't done under _lockObject.
    /// </summary>
    public IRegistryKeyCollection SubKeys
    {
      get
      {
        if (_registryKeyCollection == null)
        {
          _registryKeyCollection = new RegistryKeyCollection(this);
        }
        return _registryKeyCollection;
      }
    }

    /// <summary>
    /// Only the key's existence is checked, and a missing key throws RegistryKeyNotFoundException.
    /// The returned value object is new, has kind Unknown, and is made whether or not the named
    /// value exists.
    /// </summary>
    public IRegistryValue this[string registryValueName]
    {
      get
      {
        using (var internalRegistryKey = new InternalRegistryKey(this, false, false, View))
        {
          if (internalRegistryKey == null || internalRegistryKey.Get == null)
          {
            throw new RegistryKeyNotFoundException(RootKey, Key);
          }

          return Global.Core.Registry.RegistryFactory.CreateValue(this, registryValueName, RegistryValueKindGI.Unknown);
        }
      }
      // Goes through the IPropertySet indexer, which checks the name and creates the key if it is
      // missing.
      set
      {
        ((IPropertySet)this)[registryValueName] = value;
      }
    }

    public void Update(IRegistryKey registryKey)
    {
      ((IPropertySet) this).Update(registryKey);
    }

    public RegistryKeyView View { get; }

    #endregion

    #region IPropertySet

    /// <summary>
    /// Names match case-insensitively, so "Setting" finds a value named "SETTING".
    /// </summary>
    bool IPropertySet.Contains(string propertyName)
    {
      foreach (string propertyName2 in this.PropertyNames)
      {
        if (propertyName2.Equals(propertyName, StringComparison.InvariantCultureIgnoreCase))
        {
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Without a set description, the text is built on each read, for example "RegistryKey
    /// 'HKEY_CURRENT_USER\Software\App' with 2 Values and 1 SubKeys.", which opens the key and
    /// counts subkeys every time. Setting null brings the built text back. FireChanged runs only
    /// when CompareHelper doesn't report the old and new text as equal.
    /// </summary>
    public string Description
    {
      get
      {
        if (_description == null)
          return "RegistryKey '" + RegistryHelper.CombineKey(RegistryHelper.RootKeyToString(RootKey, View), this.Key) + "' with " + this.RegistryValueNames.Count + " Values and " + this.SubKeys.Count + " SubKeys.";
        else
          return _description;
      }
      set
      {
        if (CompareHelper.CompareUsingEqualsConsideringNull(_description, value))
          return;
        _description = value;
        FireChanged();
      }
    }

    /// <summary>
    /// Returns the last path segment, "Sub" for "Software\App\Sub", or the whole key when it has no
    /// backslash.
    /// </summary>
    public string Name
    {
      get
      {
        if (!this.Key.Contains(RegistryHelper.KeySeparator))
          return this.Key;
        else
          return RegistryHelper.SeparateLastElement(this.Key)[1];
      }
      set
      {
        throw new NotSupportedException("RegistryKeys können nicht am Objekt umbenannt werden, verwende RegistryHelper.Rename(). ");
      }
    }

    public IList<string> PropertyNames
    {
      get { return RegistryValueNames; }
    }

    public IPropertySetCollection PropertySets
    {
      get { return SubKeys; }
    }

    /// <summary>
    /// Plain property sets are written with SetValue inferring the kind from each value's type, and
    /// registry keys are written with each value's own kind. The sub sets then go to
    /// PropertySets.Update for the subkeys. Values here that the source lacks are kept.
    /// </summary>
    public void Update(IPropertySet propertySet)
    {
      lock (_lockObject)
      {
        // The key is created when it is missing before the values are written.
        using (var internalRegistryKey = new InternalRegistryKey(this, true, true, View))
        {
          var registrySet = propertySet as IRegistryKey;
          if (registrySet == null)
          {
            foreach (IProperty property in propertySet)
            {
              internalRegistryKey.Get.SetValue(property.Name, property.Value);
            }
          }
          else
          {
            foreach (IRegistryValue registryValue in registrySet)
            {
              internalRegistryKey.Get.SetValue(registryValue.Name, registryValue.Value, (RegistryValueKind)registryValue.RegistryValueKind); 
            }
          }

          PropertySets.Update(propertySet.PropertySets);
        }
      }
    }

    /// <summary>
    /// The setter's name check is case-sensitive, unlike Contains, and a mismatch throws before
    /// anything is written. The key is created if it is missing.
    /// </summary>
    IProperty IPropertySet.this[string propertyName]
    {
      get
      {
        return this[propertyName];
      }

      set
      {
        if (!value.Name.Equals(propertyName))
        {
          throw new Exception("Implementierungs Fehler: angegebener Propery Name (" +
                              propertyName + ") bei PropertySet Indexer stimmt nicht mit IProperty.Name (" +
                              value.Name + ") überein.");
        }

        lock (_lockObject)
        {
          using (var internalRegistryKey = new InternalRegistryKey(this, true, true, View))
          {
            if (internalRegistryKey == null || internalRegistryKey.Get == null)
            {
              throw new RegistryKeyNotFoundException(RootKey, Key);
            }

            var registryValue = value as IRegistryValue;
            if (registryValue == null)
            {
              internalRegistryKey.Get.SetValue(value.Name, value.Value);
            }
            else
            {
              internalRegistryKey.Get.SetValue(registryValue.Name, registryValue.Value, (RegistryValueKind)registryValue.RegistryValueKind);
            }
          }
        }
      }
    }

    #endregion IPropertySet

    #region IProperty[]

    /// <summary>
    /// A RegistryValue is only pointed at this key through its Key property, and nothing is written
    /// here. Any other property is written at once, with its kind inferred from its value.
    /// </summary>
    void ICollection<IProperty>.Add(IProperty item)
    {
      lock (_lockObject)
      {
        RegistryValue registryValue = item as RegistryValue;
        if (registryValue != null)
        {
          registryValue.Key = this;
          return;
        }

        using (var internalRegistryKey = new InternalRegistryKey(this, true, true, View))
        {
          if(internalRegistryKey == null || internalRegistryKey.Get == null)
          {
            throw new RegistryKeyNotFoundException(RootKey, Key);
          }
          
          internalRegistryKey.Get.SetValue(item.Name, item.Value);
        }
      }
    }

    /// <summary>
    /// Deletes every value with throwOnMissingValue false, so a value that vanished in between is
    /// skipped. Subkeys stay, and a missing key is left alone.
    /// </summary>
    void ICollection<IProperty>.Clear()
    {
      lock (_lockObject)
      {
        using (var internalRegistryKey = new InternalRegistryKey(this, true, false, View))
        {
          if (internalRegistryKey == null || internalRegistryKey.Get == null)
          {
            return;
          }

          foreach (string valueName in internalRegistryKey.Get.GetValueNames())
          {
            internalRegistryKey.Get.DeleteValue(valueName, false);
          }
        }
      }
    }

    bool ICollection<IProperty>.Contains(IProperty item)
    {
      return this.Contains(item.Name);
    }

    void ICollection<IProperty>.CopyTo(IProperty[] array, int arrayIndex)
    {
      throw new NotImplementedException("Programmatischer Fehler: Verwende Update().");
    }

    /// <summary>
    /// Reads the native ValueCount; a missing key logs a RegistryKeyNotFoundException and yields 0.
    /// </summary>
    int ICollection<IProperty>.Count
    {
      get
      {
        using (var internalRegistryKey = new InternalRegistryKey(this, false, false, View))
        {
          if (internalRegistryKey == null || internalRegistryKey.Get == null)
          {
            try { throw new RegistryKeyNotFoundException(RootKey, Key); }
            catch (Exception e)
            { Global.Core.BasicFrameDefault.EH.LogException(e); }
            return 0;
          }

          return internalRegistryKey.Get.ValueCount;
        }
      }
    }

    bool ICollection<IProperty>.IsReadOnly
    {
      get { return false; }
    }

    bool ICollection<IProperty>.Remove(IProperty item)
    {
      return Remove(item.Name);
    }

    /// <summary>
    /// Returns this object after Reset, so every enumeration of the same key shares the one
    /// _enumeratorCount position.
    /// </summary>
    IEnumerator IEnumerable.GetEnumerator()
    {
      Reset();
      return this;
    }

    IEnumerator<IProperty> IEnumerable<IProperty>.GetEnumerator()
    {
      Reset();
      return this;
    }

    #endregion IProperty[]

    #region IEnumerator

    /// <summary>
    /// Reads the name list again and builds a new value object through the indexer, so values added
    /// or removed during enumeration shift what an index points to.
    /// </summary>
    public IRegistryValue Current
    {
      get { return this[RegistryValueNames[_enumeratorCount]]; }
    }

    object IEnumerator.Current
    {
      get { return Current; }
    }

    /// <summary>
    /// Each call reads the names again. With values "A" and "B", after Reset the first two calls
    /// move to 0 and 1 and return true, and the third moves to 2 and returns false. An empty key
    /// returns false without moving.
    /// </summary>
    public bool MoveNext()
    {
      if (RegistryValueNames.Count == 0 || ++_enumeratorCount >= RegistryValueNames.Count)
      {
        return false;
      }
      return true;
    }

    public void Reset()
    {
      _enumeratorCount = -1;
    }

    public void Dispose()
    {
    }

    #endregion IEnumerator

    #region Standard Methods

    public override string ToString()
    {
      return RegistryHelper.CombineKey(RegistryHelper.RootKeyToString(RootKey, View), Key);
    }

    public override bool Equals(Object obj)
    {
      if (obj == null)
      {
        return false;
      }
      if (base.Equals(obj))
      {
        return true;
      }

      IRegistryKey registryKey = obj as IRegistryKey;
      if (registryKey == null)
      {
        return false;
      }

      // Equality ignores View and compares keys case-insensitively, and GetHashCode does the same.
      if (RootKey == registryKey.RootKey && Key.Equals(registryKey.Key, StringComparison.InvariantCultureIgnoreCase))
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// Matches Equals: View is left out, the key is hashed case-insensitively, and a null key is
    /// hashed as empty.
    /// </summary>
    public override int  GetHashCode()
    {
      return RootKey.GetHashCode() ^ StringComparer.InvariantCultureIgnoreCase.GetHashCode(Key ?? string.Empty);
    }

    #endregion Standard Methods
  }
}
