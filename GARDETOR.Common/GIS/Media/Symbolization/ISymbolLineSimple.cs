namespace GARDETOR.Common.GIS.Media.Symbolization
{
    /// <summary>
    /// Definition of the line symbol style.
    /// </summary>
    public enum SimpleLineSymbolStyle
    {
        /// <summary>
        /// The symbol is not defined.
        /// </summary>
        Undefined = -1,

        /// <summary>
        /// Short dashes.
        /// </summary>
        Dash, 

        /// <summary>
        /// An alternating dash and dot.
        /// </summary>
        DashDot,

        /// <summary>
        /// A line pattern consisting of one dash followed by two dots.
        /// </summary>
        DashDotDot,

        /// <summary>
        /// A dotted line.
        /// </summary>
        Dot,

        /// <summary>
        /// No line.
        /// </summary>
        Null, 

        /// <summary>
        /// A solid line.
        /// </summary>
        Solid
    }

    /// <summary>
    /// Interface for the SimpleLineSymbol.
    /// </summary>
    public interface ISymbolLineSimple : ISymbolLine
    {
        #region Properties

        /// <summary>
        /// The outline line symbol.
        /// </summary>
        ISymbolLine Outline { get; set; }

        /// <summary>
        /// The line symbol style.
        /// </summary>
        SimpleLineSymbolStyle Style { get; set; }

        #endregion
    }
}
