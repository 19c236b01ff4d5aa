using GARDETOR.Common.Core.Media;

namespace GARDETOR.Common.GIS.Media.Symbolization
{
    /// <summary>
    /// Definition of possible angle alignment values.
    /// </summary>
    public enum AngleAlignment
    {
        /// <summary>
        /// The angle isn't relative to anything. The marker always stands up.
        /// </summary>
        Screen,
        /// <summary>
        /// The angle property is relative to the map view. The marker rotates as the
        /// map is rotated, but is always up in screen space.
        /// </summary>
        Map
    }

    /// <summary>
    /// Base interface for a marker symbol.
    /// </summary>
    public interface ISymbolMarker : ISymbol
    {
        #region Properties

        /// <summary>
        /// The angle of rotation in degrees from upright.
        /// </summary>
        double Angle { get; set; }

        /// <summary>
        /// The angle alignment to use.
        /// </summary>
        AngleAlignment AngleAlignment { get; set; }

        /// <summary>
        /// The used color.
        /// </summary>
        IColor Color { get; set; }

        /// <summary>
        /// The size of the marker.
        /// </summary>
        double Size { get; set; }

        /// <summary>
        /// The horizontal offset from the geometric center in points.
        /// </summary>
        int XOffset { get; set; }

        /// <summary>
        /// The vertical offset from the geometric center in points.
        /// </summary>
        int YOffset { get; set; }

        #endregion
    }
}
