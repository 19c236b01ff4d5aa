namespace GARDETOR.Common.GIS.Media.Symbolization
{
    /// <summary>
    /// Definition of the simple fill symbol style.
    /// </summary>
    public enum SimpleFillSymbolStyle
    {
        /// <summary>
        /// Not defined.
        /// </summary>
        Undefined = -1,

        /// <summary>
        /// Lines in a backward diagonal direction.
        /// </summary>
        BackwardDiagonal, 

        /// <summary>
        /// Lines in both horizontal and vertical direction.
        /// </summary>
        Cross,

        /// <summary>
        /// Lines in both forward and backward diagonal directions.
        /// </summary>
        DiagonalCross,

        /// <summary>
        /// Lines in a forward diagonal direction.
        /// </summary>
        ForwardDiagonal,

        /// <summary>
        /// Horizontal lines.
        /// </summary>
        Horizontal,

        /// <summary>
        /// No fill.
        /// </summary>
        Null,

        /// <summary>
        /// A solid fill.
        /// </summary>
        Solid,

        /// <summary>
        /// Vertical lines.
        /// </summary>
        Vertical
    }

    /// <summary>
    /// Interface for the SimpleFillSymbol.
    /// </summary>
    public interface ISymbolFillSimple : ISymbolFill
    {
        #region Properties

        /// <summary>
        /// The fill symbol style.
        /// </summary>
        SimpleFillSymbolStyle Style { get; set; }

        #endregion
    }
}
