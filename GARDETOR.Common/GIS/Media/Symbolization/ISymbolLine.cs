using GARDETOR.Common.Core.Media;

namespace GARDETOR.Common.GIS.Media.Symbolization
{
    /// <summary>
    /// Base interface for a line symbol.
    /// </summary>
    public interface ISymbolLine : ISymbol
    {
        #region Properties

        /// <summary>
        /// The used color.
        /// </summary>
        IColor Color { get; set; }

        /// <summary>
        /// The line width in device-independent units.
        /// </summary>
        double Width { get; set; }

        #endregion
    }
}
