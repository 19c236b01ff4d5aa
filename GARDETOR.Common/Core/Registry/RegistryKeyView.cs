namespace GARDETOR.Common.Core.Registry
{
    /// <summary>
    /// Default is the default value 0.
    /// </summary>
    public enum RegistryKeyView
    {
        Default,
        Registry32,
        Registry64
    }
}
