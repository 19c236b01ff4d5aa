using GARDETOR.Common.Core.Media;

namespace GARDETOR.Common.GIS.Media.Symbolization
{
    /// <summary>
    /// Base interface for fill symbols.
    /// </summary>
    public interface ISymbolFill : ISymbol
    {
        #region Properties

        /// <summary>
        /// The used color.
        /// </summary>
        IColor Color { get; set; }

        /// <summary>
        /// The line symbol used for the outline.
        /// </summary>
        ISymbolLine Outline { get; set; }

        #endregion
    }
}
