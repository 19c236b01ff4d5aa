/*
 * Base contract for every map layer. It gives a read-only ID and extent, the coordinate system, a
 * settable description, visibility, scale limits and a property set. The name is an IProperty.
 * Events fire around drawing and when visibility changes.
 */
using System;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.GIS.CoordinateSystem;
using GARDETOR.Common.GIS.Geometry;

namespace GARDETOR.Common.GIS.Cartography
{
    public interface ILayer
    {
        // Properties

        String Description
        {
            get;
            set;
        }
        IEnvelope Extent
        {
            get;
        }
        String ID
        {
            get;
        }
        /// <summary>
        /// Together with MinScale, this sets the scale range of the layer; both are settable
        /// doubles.
        /// </summary>
        Double MaxScale
        {
            get;
            set;
        }
        Double MinScale
        {
            get;
            set;
        }
        /// <summary>
        /// Read-only reference; the name is changed through the IProperty object, not by replacing
        /// it.
        /// </summary>
        IProperty<String> Name
        {
            get;
        }
        IPropertySet Properties
        {
            get;
            set;
        }
        ICoordinateSystem CoordinateSystem
        {
            get;
        }
        Boolean Visible
        {
            get;
            set;
        }


        // Events

        event AfterLayerDraw OnAfterLayerDraw;
        /// <summary>
        /// BeforeLayerDraw and AfterLayerDraw each pass the layer being drawn, so one handler can
        /// serve several layers.
        /// </summary>
        event BeforeLayerDraw OnBeforeLayerDraw;
        event LayerVisibilityChanged VisibilityChanged;
    }
}
