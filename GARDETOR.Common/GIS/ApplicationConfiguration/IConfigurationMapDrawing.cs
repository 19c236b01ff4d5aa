/*
 * Observable map drawing section, reached through IConfigurationGISApplication.MapDrawing. It
 * holds settable colour and symbol sets for the edit states active, inactive and focus, the
 * highlight and selection colours and symbols, and two rectangle marker symbols.
 */
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.GIS.Media;
using GARDETOR.Common.GIS.Media.Symbolization;

namespace GARDETOR.Common.GIS.ApplicationConfiguration
{
    /// <summary>
    /// Interface representing the map drawing configuration.
    /// </summary>
    public interface IConfigurationMapDrawing : IObservableClass
    {
        #region Properties

        bool UsePrimarySelectionSymbolsForMultiSelection { get; set; }

        /// <summary>
        /// This one is get-only, so the implementation decides it, while
        /// UsePrimarySelectionSymbolsForMultiSelection above is set by callers.
        /// </summary>
        bool SupportsDifferentSymbolsForMultiSelection { get; }

        IColorSetGeometry EditActiveColors { get; set; }

        IColorSetGeometry EditInactiveColors { get; set; }

        IColorSetGeometry EditFocusColors { get; set; }

        ISymbolSetGeometry EditActiveSymbols { get; set; }

        ISymbolSetGeometry EditInactiveSymbols { get; set; }

        ISymbolSetGeometry EditFocusSymbols { get; set; }

        /// <summary>
        /// Highlight and selection each take a single Core.Media.IColor, whereas the edit states
        /// take IColorSetGeometry sets.
        /// </summary>
        Core.Media.IColor HighlightColor { get; set; }

        ISymbolSetGeometry HighlightSymbols { get; set; }

        Core.Media.IColor SelectionPrimaryColor { get; set; }

        Core.Media.IColor SelectionMultiColor { get; set; }

        ISymbolSetGeometry SelectionPrimarySymbols { get; set; }

        ISymbolSetGeometry SelectionMulitSymbols { get; set; }

        ISymbol MarkerRectangleFilledSymbol { get; set; }

        ISymbol MarkerRectangleUnfilledSymbol { get; set; }

        #endregion Properties
    }
}
