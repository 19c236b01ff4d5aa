namespace GARDETOR.Common.GIS.Media.Symbolization
{
    /// <summary>
    /// Common base of line, marker and fill symbols.
    /// </summary>
    public interface ISymbol
    {
    }
}
