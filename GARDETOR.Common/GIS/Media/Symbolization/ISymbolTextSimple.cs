namespace GARDETOR.Common.GIS.Media.Symbolization
{
    /// <summary>
    /// Interface for a simple text symbol.
    /// </summary>
    public interface ISymbolTextSimple : ISymbolText
    {
        #region Properties

        /// <summary>
        /// Boolean flag used for justifying the text.
        /// </summary>
        bool Clip { get; set; }

        /// <summary>
        /// The line symbol used for the outline of the text.
        /// </summary>
        ISymbolLine Outline { get; set; }

        #endregion
    }
}
