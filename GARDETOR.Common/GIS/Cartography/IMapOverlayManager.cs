/*
 * Controls temporary drawing over the map view. Edit geometries are drawn per EditGeometryState,
 * and there is a GNSS position with rubber bands, highlights with flash variants and selection
 * marks. It also handles a marker rectangle with a draw-state event, anchored overlay items and
 * the stake-out vertex. Nothing here changes feature data.
 */
using System;
using System.Collections;
using GARDETOR.Common.GIS.Geometry;
using GARDETOR.Common.GIS.Media.Symbolization;

namespace GARDETOR.Common.GIS.Cartography
{
    public interface IMapOverlayManager
    {
        // Methods
        
        void EditClear (EditGeometryState state);
        /// <summary>
        /// Edit geometries are kept per state, so EditRemove and EditClear must be given the same
        /// state that was used to draw them.
        /// </summary>
        void EditDraw (IList geometries, EditGeometryState state);
        void EditDraw (IGeometry geometry, EditGeometryState state);
        void EditRemove (IList geometries, EditGeometryState state);
        void EditRemove (IGeometry geometry, EditGeometryState state);
        /// <summary>
        /// Replaces the GNSS display with the given position and rubber bands; GNSSClear removes
        /// it.
        /// </summary>
        void GNSSRefresh (IPoint gnssPosition, IEnumerable gnssRubberBands);
        void GNSSClear ();
        void HighlightAdd (IGeometry geometry);
        void HighlightFlash (IGeometry geometry);
        /// <summary>
        /// "AndDelay" variants add a delay to the plain flash; Alert variants are used for the
        /// alert flash.
        /// </summary>
        void HighlightFlashAndDelay (IGeometry geometry);
        void HighlightAlertFlash (IGeometry geometry);
        void HighlightAlertFlashAndDelay (IGeometry geometry);
        void HighlightRemove (IGeometry geometry);
        void HighlightRemoveAll ();
        void MarkerRectangleDrawState (Boolean active);
        /// <summary>
        /// The rectangle can be given as an envelope or as two corner points.
        /// </summary>
        void MarkRectangle (IEnvelope rectangle);
        void MarkRectangle (IPoint edge1, IPoint edge2);
        void UnmarkRectangle ();
        /// <summary>
        /// Overlay items are plain objects; OverlaySetAnchor places an item that was already added
        /// at a map point.
        /// </summary>
        void OverlayItemsAdd (Object item);
        void OverlayItemsRemove (Object item);
        void OverlaySetAnchor (Object item, IPoint anchor);
        void SelectAdd (IGeometry geometry);
        void SelectAdd (IEnumerable geometries);
        void SelectRemove (IGeometry geometry);
        void SelectRemoveAll ();
        void SetStakeOutVertex (IPoint point);


        // Events

        event MarkerRectangleDrawStateChanged OnMarkerRectangleDrawStateChanged;
    }
}
