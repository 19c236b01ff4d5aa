/*
 * Reads, writes, checks, renames and deletes Windows registry keys and values through
 * Microsoft.Win32, addressed by a RootKey, a 32- or 64-bit view and a backslash-separated path.
 * Overloads that take one "key\valueName" string split it with SeparateLastElement and pass on to
 * the overload taking a key and a value name. Many paths go through CorrectKey before
 * GetRegistryKeyRoot opens the base key for the hive and view. The read, write, exists, create and
 * delete methods first check the shared authorization manager and return without touching the
 * registry while it isn't initialized.
 */
using System;
using System.IO;
using System.Security.Principal;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Licensing;
using Microsoft.Win32;

namespace GARDETOR.Common.Core.Registry
{
  internal static class RegistryHelper
  {
    #region Variables

    private static IAuthorizationManager _authorizationManager = Global.Core.AuthorizationManagerDefault;
    
    #endregion

    #region Converter Methods

    /// <summary>
    /// Maps a CLR type to the registry kind it is stored as: string to String, Int32 and bool to
    /// DWord, and long to QWord. Any other type throws NotSupportedException.
    /// </summary>
    public static RegistryValueKind TypeToRegistryValueKind(Type type)
    {
      if (type == typeof(string))
      {
        return RegistryValueKind.String;
      }
      if ((type == typeof(Int32)) || (type == typeof(bool)))
      {
        return RegistryValueKind.DWord;
      }
      if (type == typeof(long))
      {
        return RegistryValueKind.QWord;
      }

      throw new NotSupportedException("Der angegebene Type wird nicht unterstüzt");
    }

    /// <summary>
    /// Opens the base key only to read its Name, which for LocalMachine is "HKEY_LOCAL_MACHINE".
    /// </summary>
    public static string RootKeyToString(RootKey rootKey, RegistryKeyView view)
    {
      Microsoft.Win32.RegistryKey registryKeyRoot = GetRegistryKeyRoot(rootKey, view);
      return registryKeyRoot.Name;
    }

    public static string KeySeparator
    {
      get { return @"\"; }
    }

    /// <summary>
    /// Uses Path.Combine, so on Windows the parts are joined with a backslash: "Software" and "App"
    /// give "Software\App". A key2 that starts with a backslash is returned on its own.
    /// </summary>
    public static string CombineKey(string key1, string key2)
    {
      return Path.Combine(key1, key2);
    }

    /// <summary>
    /// Strips every leading backslash, then, if the rest starts with "HKEY", drops everything up to
    /// and including the first backslash, so "\HKEY_CURRENT_USER\Software\App" becomes
    /// "Software\App". The hive named in the string is discarded, and the RootKey argument alone
    /// decides the hive. A string that starts with "HKEY" but holds no backslash stays unchanged,
    /// because IndexOf returns -1 and Substring(0) keeps the whole string.
    /// </summary>
    private static string CorrectKey(string key)
    {
      while (key.StartsWith(KeySeparator))
      {
        key = key.Substring(1);
      }
      if (key.StartsWith("HKEY"))
      {
        key = key.Substring(key.IndexOf(KeySeparator) + 1);
      }
      return key;
    }

    /// <summary>
    /// Splits at the last backslash: "Software\App\Setting" gives {"Software\App", "Setting"}, and
    /// a trailing backslash gives an empty value name. A string without any backslash throws, so a
    /// value directly under the hive root can't be addressed through the single-string overloads.
    /// </summary>
    public static string[] SeparateLastElement(string keyWithValueName)
    {
      if (keyWithValueName.Contains(KeySeparator) == false)
      {
        throw new Exception("Der Schlüssel '" + keyWithValueName + "' kann nicht aufgetrennt werden, das er kein '" + KeySeparator + "' enthält.");
      }
      string key = keyWithValueName.Substring(0, keyWithValueName.LastIndexOf(KeySeparator));
      string valueName = keyWithValueName.Substring(keyWithValueName.LastIndexOf(KeySeparator) + 1);
      return new string[] {key, valueName};
    }

    #endregion

    #region Read Methods

    public static string ReadValueAsString(RootKey rootKey, RegistryKeyView view, string keyWithValueName)
    {
      RegistryValueKind registryValueKind;
      string[] splitValue = SeparateLastElement(keyWithValueName);

      // Missing values come back as null here, and Convert.ToString turns that into an empty string.
      return Convert.ToString(ReadValue(rootKey, view, splitValue[0], splitValue[1], out registryValueKind));
    }

    /// <summary>
    /// Unlike ReadValueAsString, a missing value throws from ReadValueWithException instead of
    /// turning into an empty string.
    /// </summary>
    public static string ReadValueAsStringWithException(RootKey rootKey, RegistryKeyView view, string keyWithValueName)
    {
      RegistryValueKind registryValueKind;
      string[] splitValue = SeparateLastElement(keyWithValueName);

      return ReadValueWithException(rootKey, view, splitValue[0], splitValue[1], out registryValueKind).ToString();
    }

    public static object ReadValue(RootKey rootKey, RegistryKeyView view, string keyWithValueName, out RegistryValueKind registryValueKind)
    {
      string[] splitValue = SeparateLastElement(keyWithValueName);

      return ReadValue(rootKey, view, splitValue[0], splitValue[1], out registryValueKind);
    }

    public static object ReadValueWithException(RootKey rootKey, RegistryKeyView view, string keyWithValueName, out RegistryValueKind registryValueKind)
    {
      string[] splitValue = SeparateLastElement(keyWithValueName);

      return ReadValueWithException(rootKey, view, splitValue[0], splitValue[1], out registryValueKind);
    }

    public static object ReadValue(RootKey rootKey, RegistryKeyView view, string key, string valueName, out RegistryValueKind registryValueKind)
    {
      return _ReadValue(rootKey, view, key, valueName, out registryValueKind, true);
    }

    public static object ReadValueWithException(RootKey rootKey, RegistryKeyView view, string key, string valueName, out RegistryValueKind registryValueKind)
    {
      return _ReadValue(rootKey, view, key, valueName, out registryValueKind, false);
    }

    /// <summary>
    /// Serves both ReadValue (silent) and ReadValueWithException; silent decides whether a missing
    /// key or value yields null or throws. While the authorization manager is uninitialized it
    /// returns an empty string instead of null, so even the throwing variant doesn't throw, and
    /// registryValueKind stays Unknown.
    /// </summary>
    private static object _ReadValue(RootKey rootKey, RegistryKeyView view, string key, string valueName, out RegistryValueKind registryValueKind, bool silent)
    {
      registryValueKind = RegistryValueKind.Unknown;

      if (!_authorizationManager.Initialized)
      {
        return "";
      }

      key = CorrectKey(key);

      object result = GetValue(rootKey, view, key, valueName, out registryValueKind);

      // GetValue returns null both for a missing key and for a missing value, so the message names
      // the key in either case.
      if (silent == false && result == null)
      {
        throw new Exception("Der Schlüssel '" + key + "' ist nicht vorhanden.");
      }

      return result;
    }

    #endregion

    #region Delete Methods
    
    public static void DeleteKey(IRegistryKey key)
    {
      DeleteKey(key.RootKey, key.View, key.Key);
    }

    /// <summary>
    /// The path is used as given, without CorrectKey. DeleteSubKeyTree removes the key together
    /// with all its subkeys. Any exception, such as the one for a key that doesn't exist, is
    /// swallowed unless key is null, in which case it is rethrown.
    /// </summary>
    public static void DeleteKey(RootKey rootKey, RegistryKeyView view, string key)
    {
      if (!_authorizationManager.Initialized)
      {
        return;
      }

      try
      {
        GetRegistryKeyRoot(rootKey, view).DeleteSubKeyTree(key);
      }
      catch
      {
        if (key == null)
          throw;
      }
    }

    public static void DeleteValue(IRegistryValue value)
    {
      DeleteValue(value.Key.RootKey, value.Key.View, value.Key.Key, value.Name);
    }

    /// <summary>
    /// Opens the key writable. A missing key returns quietly, but a missing value lets the
    /// exception from RegistryKey.DeleteValue through, because that overload throws when the value
    /// isn't there.
    /// </summary>
    public static void DeleteValue(RootKey rootKey, RegistryKeyView view, string key, string valueName)
    {
      if (!_authorizationManager.Initialized)
      {
        return;
      }

      var registryKey = GetRegistryKey(rootKey, view, key, true);
      if (registryKey == null)
      {
        return;
      }
      
      registryKey.DeleteValue(valueName);
    }

    #endregion Delete Methods

    #region Create Methods

    /// <summary>
    /// The initialization check comes before key.IsExisting. This stops the overload below from
    /// dereferencing the null that the factory returns while uninitialized. An existing key is left
    /// untouched, and the same object is returned either way.
    /// </summary>
    public static IRegistryKey CreateKey(IRegistryKey key)
    {
      if (!_authorizationManager.Initialized)
      {
        return null;
      }

      if (key.IsExisting == false)
      {
        RegistryHelper.GetRegistryKeyRoot(key.RootKey, key.View).CreateSubKey(key.Key);
      }
      return key;
    }

    /// <summary>
    /// The factory yields null while the authorization manager isn't initialized, and
    /// CreateKey(IRegistryKey) then returns null without touching it.
    /// </summary>
    public static IRegistryKey CreateKey(RootKey rootKey, RegistryKeyView view, string key)
    {
      return CreateKey(Global.Core.Registry.RegistryFactory.CreateKey(rootKey, view, key));
    }
    #endregion Create Methods

    #region Exists Methods

    /// <summary>
    /// The path isn't passed through CorrectKey, so it is looked up exactly as given. OpenSubKey
    /// returns null for a missing key.
    /// </summary>
    public static bool ExistsKey(RootKey rootKey, RegistryKeyView view, string key)
    {
      if (!_authorizationManager.Initialized)
      {
        return false;
      }

      if (GetRegistryKeyRoot(rootKey, view).OpenSubKey(key) == null)
      {
        return false;
      }
      return true;
    }

    /// <summary>
    /// CorrectKey runs on the whole string before the split, so
    /// "HKEY_CURRENT_USER\Software\App\Setting" becomes key "Software\App" and value name
    /// "Setting".
    /// </summary>
    public static bool ExistsValue(RootKey rootKey, RegistryKeyView view, string keyWithValueName)
    {
      keyWithValueName = CorrectKey(keyWithValueName);
      string[] splitValue = SeparateLastElement(keyWithValueName);
      return ExistsValue(rootKey, view, splitValue[0], splitValue[1]);
    }

    /// <summary>
    /// A value counts as existing when GetValue returns non-null, so a missing key also gives
    /// false.
    /// </summary>
    public static bool ExistsValue(RootKey rootKey, RegistryKeyView view, string key, string valueName)
    {
      if (!_authorizationManager.Initialized)
      {
        return false;
      }

      key = CorrectKey(key);
      RegistryValueKind registryValueKind;
      if (GetValue(rootKey, view, key, valueName, out registryValueKind) == null)
      {
        return false;
      }
      return true;
    }

    #endregion Exists Methods

    #region Write Methods

    public static void WriteValue(RootKey rootKey, RegistryKeyView view, string keyWithValueName, object value, RegistryValueKind registryValueKind)
    {
      string[] splitValue = SeparateLastElement(keyWithValueName);
      WriteValue(rootKey, view, splitValue[0], splitValue[1], value, registryValueKind);
    }

    /// <summary>
    /// The key isn't created here. GetRegistryKey returns null for a missing key, so the key must
    /// exist before writing. The kind is handed to SetValue as given.
    /// </summary>
    public static void WriteValue(RootKey rootKey, RegistryKeyView view, string key, string valueName, object value, RegistryValueKind registryValueKind)
    {
      if (!_authorizationManager.Initialized)
      {
        return;
      }

      key = CorrectKey(key);

      GetRegistryKey(rootKey, view, key, true).SetValue(valueName, value, registryValueKind);
    }
    #endregion Write Methods

    #region Rename Methods

    public static void RenameKey(RootKey rootKey, String oldKey, String newKey)
    {
      throw new NotImplementedException("Am besten wohl mit IRegistryKey implementierbar, da alle Inhalte rekursiv kopiert werden müssen.");
    }

    /// <summary>
    /// Both arguments must contain a backslash, since each is split into a key and a value name.
    /// </summary>
    public static void RenameValue(RootKey rootKey, RegistryKeyView view, string oldKeyWithValueName, string newKeyWithValueName)
    {
      string[] splitValueOld = SeparateLastElement(oldKeyWithValueName);
      string[] splitValueNew = SeparateLastElement(newKeyWithValueName);
      RenameValue(rootKey, view, splitValueOld[0], splitValueOld[1], splitValueNew[0], splitValueNew[1]);
    }

    /// <summary>
    /// Copies the value, with its kind, to the new place and only then deletes the old one, so a
    /// failed write leaves the original in place. The target key must already exist because
    /// WriteValue doesn't create it. The new name must be free, or
    /// RegistryKeyAlreadyExistsException is thrown.
    /// </summary>
    public static void RenameValue(RootKey rootKey, RegistryKeyView view, string oldKey, string oldValueName, string newKey, string newValueName)
    {
      if (ExistsValue(rootKey, view, oldKey, oldValueName) == false)
      {
        throw new RegistryKeyNotFoundException(rootKey, CombineKey(oldKey, oldValueName));
      }
      if (ExistsValue(rootKey, view, newKey, newValueName))
      {
        throw new RegistryKeyAlreadyExistsException(rootKey, CombineKey(newKey, newValueName));
      }

      RegistryValueKind registryValueKind = RegistryValueKind.Unknown;
      object value = RegistryHelper.ReadValue(rootKey, view, oldKey, oldValueName, out registryValueKind);
      RegistryHelper.WriteValue(rootKey, view, newKey, newValueName, value, registryValueKind);
      RegistryHelper.DeleteValue(rootKey, view, oldKey, oldValueName);
    }

    #endregion Rename Methods

    #region Private Methods

    /// <summary>
    /// True when pointers are 8 bytes wide, that is, when the process runs as 64-bit.
    /// </summary>
    private static bool Is64Bit
    {
      get {
        return IntPtr.Size == 8; }
    }

    /// <summary>
    /// CurrentUser is HKCU, LocalMachine HKLM, Users HKU and ClassesRoot HKCR; any other value throws.
    /// </summary>
    public static RegistryHive RootKeyToRegistryHive(RootKey rootKey)
    {
      switch (rootKey)
      {
        case RootKey.CurrentUser:
          return RegistryHive.CurrentUser;
        case RootKey.LocalMachine:
          return RegistryHive.LocalMachine;
        case RootKey.Users:
          return RegistryHive.Users;
        case RootKey.ClassesRoot:
          return RegistryHive.ClassesRoot;
      }
      throw new NotImplementedException();
    }

    /// <summary>
    /// Returns null when the subkey doesn't exist. writable picks ReadWriteSubTree, which opens the
    /// key for writing, over ReadSubTree.
    /// </summary>
    public static Microsoft.Win32.RegistryKey GetRegistryKey(RootKey rootKey, RegistryKeyView view, string key, bool writable)
    {
      return GetRegistryKeyRoot(rootKey, view).OpenSubKey(key, writable
                                                           ? RegistryKeyPermissionCheck.ReadWriteSubTree
                                                           : RegistryKeyPermissionCheck.ReadSubTree);
    }

    /// <summary>
    /// Registry32 and Registry64 open the hive through that view of the registry, while Default
    /// uses the process's own view. An unmapped RegistryKeyView throws NotImplementedException
    /// here, and an unmapped RootKey throws the same inside RootKeyToRegistryHive.
    /// </summary>
    public static Microsoft.Win32.RegistryKey GetRegistryKeyRoot(RootKey rootKey, RegistryKeyView view)
    {
      Microsoft.Win32.RegistryView registryView;
      switch (view)
      {
        case RegistryKeyView.Default:
          registryView = Microsoft.Win32.RegistryView.Default;
          break;
        case RegistryKeyView.Registry32:
          registryView = Microsoft.Win32.RegistryView.Registry32;
          break;
        case RegistryKeyView.Registry64:
          registryView = Microsoft.Win32.RegistryView.Registry64;
          break;
        default:
          throw new NotImplementedException();
      }

      return Microsoft.Win32.RegistryKey.OpenBaseKey(RootKeyToRegistryHive(rootKey), registryView);
    }

    /// <summary>
    /// registryValueKind stays Unknown unless a value is found, and both a missing key and a
    /// missing value return null. GetValueKind is queried only after GetValue has succeeded, since
    /// it fails for a value that isn't there.
    /// </summary>
    private static object GetValue(RootKey rootKey, RegistryKeyView view, string key, string valueName, out RegistryValueKind registryValueKind)
    {
      registryValueKind = RegistryValueKind.Unknown;
      Microsoft.Win32.RegistryKey registryKey = GetRegistryKey(rootKey, view, key, false);
      if (registryKey == null)
      {
        return null;
      }

      object value = registryKey.GetValue(valueName, null);
      if (value != null)
      {
        registryValueKind = registryKey.GetValueKind(valueName);
      }
      return value;
    }

    #endregion Private Methods
  }

  #region Sub Classes

  /// <summary>
  /// Opens the native key for one IRegistryKey, optionally creating it first, and closes it on
  /// Dispose so that callers can scope it with using. The view comes from the argument, not from
  /// registryKey.View. Get is null when the key is missing and createKeyIfNotExists is false.
  /// </summary>
  class InternalRegistryKey : IDisposable
  {
    private Microsoft.Win32.RegistryKey _internalRegistryKey;
    public InternalRegistryKey(IRegistryKey registryKey, bool writable, bool createKeyIfNotExists, RegistryKeyView view)
    {
      var registryKeyRoot = registryKey.RootKey;
      var key = registryKey.Key;

      _internalRegistryKey = RegistryHelper.GetRegistryKey(registryKeyRoot, view, key, writable);

      // After creating the key, it is opened again because RegistryHelper.CreateKey returns the
      // IRegistryKey, not a native key. If the key still can't be opened, for instance because
      // creation did nothing while the authorization manager was uninitialized,
      // RegistryKeyNotFoundException is thrown.
      if (createKeyIfNotExists && _internalRegistryKey == null)
      {
          RegistryHelper.CreateKey(registryKeyRoot, view, key);
          _internalRegistryKey = RegistryHelper.GetRegistryKey(registryKeyRoot, view, key, writable);

        if (_internalRegistryKey == null)
        {
          throw new RegistryKeyNotFoundException(registryKeyRoot, key);
        }
      }
    }

    public Microsoft.Win32.RegistryKey Get
    {
      get { return _internalRegistryKey; }
    }

    /// <summary>
    /// Close is skipped when the key was never opened.
    /// </summary>
    public void Dispose()
    {
      if (_internalRegistryKey != null)
      {
        _internalRegistryKey.Close();
      }
    }
  }
  #endregion Sub Classes
}
