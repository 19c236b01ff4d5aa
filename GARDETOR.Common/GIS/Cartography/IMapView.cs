/*
 * Describes the view that shows one map. It holds focus and scale, converts between pixels and map
 * units, and can center, zoom and refresh. It owns the managers for picking, focus, overlays,
 * selection, snapping and tools. Events report changes to focus, map, scale and visible area, and
 * give raw pointer input.
 */
using System;
using GARDETOR.Common.Core.TaskManagement;
using GARDETOR.Common.GIS.CoordinateSystem;
using GARDETOR.Common.GIS.Geometry;

namespace GARDETOR.Common.GIS.Cartography
{
    public interface IMapView : IBusyIndicating
    {
        // Properties

        ICoordinateSystem CoordinateSystem
        {
            get;
        }
        IEnvelope Focus
        {
            get;
            set;
        }
        IMap Map
        {
            get;
            set;
        }
        Double Scale
        {
            get;
            set;
        }
        IMapFeaturePicker MapFeaturePicker
        {
            get;
        }
        IMapFocusManager MapFocusManager
        {
            get;
        }
        IMapOverlayManager MapOverlayManager
        {
            get;
        }
        IMapSelectionManager MapSelectionManager
        {
            get;
        }
        IMapSnappingManager MapSnappingManager
        {
            get;
        }
        IMapToolManager MapToolManager
        {
            get;
        }


        // Methods

        void CenterAt (IPoint point);
        void CenterAtCurrentGNSSPosition ();
        /// <summary>
        /// Converts between screen pixels and map units at the current scale, so the result changes
        /// when Scale changes.
        /// </summary>
        Double PixelToMapUnits (Int32 pixel);
        Int32 MapUnitsToPixel (Double mapUnits);
        void Refresh ();
        void Refresh (Boolean reloadData);
        void SetFocus ();
        /// <summary>
        /// For point geometries, which have no area to fit, the flag tells the view to zoom to a
        /// default scale.
        /// </summary>
        void SetFocus (IEnvelope envelope, Boolean zoomToDefaultScaleForPointGeometry);
        void SetFocus (IGeometry geometry, Boolean zoomToDefaultScaleForPointGeometry);
        void SetFocus (ILayer layer);
        /// <summary>
        /// ZoomFixedIn and ZoomFixedOut need no factor.
        /// </summary>
        void Zoom (Double zoomFactor);
        void ZoomFixedIn ();
        void ZoomFixedOut ();


        // Events

        event MapViewFocusChanged FocusChanged;
        event MapViewMapChanged MapChanged;
        event MapViewScaleChanged ScaleChanged;
        event MapViewVisibleAreaChanged VisibleAreaChanged;

        /// <summary>
        /// Pointer events give raw click, press, release and move input, with "Pressed" variants
        /// for moves made while pressed.
        /// </summary>
        event PointerClick OnPointerClick;
        event PointerRightClick OnPointerRightClick;
        event PointerDown OnPointerDown;
        event PointerUp OnPointerUp;
        event PointerUpMovePressed OnPointerUpMovePressed;
        event PointerMove OnPointerMove;
        event PointerMovePressed OnPointerMovePressed;
    }
}
