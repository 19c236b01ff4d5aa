namespace GARDETOR.Common.UI
{
    /// <summary>
    /// Tab of a host application screen that an ItemEventArgs names. The host defines its own tabs; nothing in this
    /// code base names one.
    /// </summary>
    public enum NomOnglet
    {
    }
}
