namespace GARDETOR.Common.Core.Registry
{
    /// <summary>
    /// Auto is the default value 0.
    /// </summary>
    public enum RegistryKeyView
    {
        Auto,
        _32bit,
        _64bit
    }
}
