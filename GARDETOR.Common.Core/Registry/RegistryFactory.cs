/*
 * Creates registry key and value objects for callers, but hands back null whenever the shared
 * authorization manager reports that it isn't initialized. Each method makes that check first and
 * otherwise constructs a new RegistryKey or RegistryValue from its arguments, so callers must
 * handle a null result.
 */
using GARDETOR.Common.Core.Licensing;

namespace GARDETOR.Common.Core.Registry
{
  public class RegistryFactory : IRegistryFactory
  {
    #region Variables

    /// <summary>
    /// Read once, when the type is first initialized, from Global.Core.AuthorizationManagerDefault,
    /// and shared by every instance.
    /// </summary>
    private static IAuthorizationManager _authorizationManager = Global.Core.AuthorizationManagerDefault;

    #endregion

    #region IRegistryFactory

    public IRegistryKey CreateKey(RootKey rootKey, RegistryKeyView view, string key)
    {
      if (!_authorizationManager.Initialized)
      {
        return null;
      }

      return new RegistryKey(rootKey, key, view);
    }

    public IRegistryValue CreateValue(IRegistryKey key, string valueName, RegistryValueKindGI valueKind)
    {
      if (!_authorizationManager.Initialized)
      {
        return null;
      }

      return new RegistryValue(key, valueName, valueKind);
    }

    /// <summary>
    /// Builds a value that belongs to no key and carries only its name, kind and data.
    /// </summary>
    public IRegistryValue CreateValue(string valueName, RegistryValueKindGI valueKind, object value)
    {
      if (!_authorizationManager.Initialized)
      {
        return null;
      }

      IRegistryKey noKey = null;
      return new RegistryValue(noKey, valueName, value, valueKind);
    }

    public IRegistryValue CreateValue(IRegistryKey key, string valueName, RegistryValueKindGI valueKind, object value)
    {
      if (!_authorizationManager.Initialized)
      {
        return null;
      }

      return new RegistryValue(key, valueName, value, valueKind);
    }

    #endregion
  }
}
