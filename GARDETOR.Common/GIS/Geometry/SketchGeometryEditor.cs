using System;
using GARDETOR.Common.Core.TaskManagement;
using GARDETOR.Common.GIS.Data;
using GARDETOR.Common.GIS.GeoOperation;

namespace GARDETOR.Common.GIS.Geometry
{
    /// <summary>
    /// Delegate for a finished sketch.
    /// </summary>
    /// <param name="sketch">Sketch that has been finished.</param>
    public delegate void SketchGeometryEditorSketchFinished(IGeometry sketch);

    /// <summary>
    /// Delegate for a sketch started.
    /// </summary>
    public delegate void SketchGeometryEditorSketchStarted();

    /// <summary>
    /// Delegate for changed state.
    /// </summary>
    /// <param name="sender">Object containing changed state.</param>
    public delegate void SketchGeometryEditorStateChanged(ISketchGeometryEditor sender);

    /// <summary>
    /// Delegate for changing a vertex.
    /// </summary>
    /// <param name="eventArgs">Event arguments that contains the changing vertex and a flag to cancel this operation.</param>
    public delegate void SketchGeometryEditorVertexChanging(SketchVertexChangingEventArgs eventArgs);
}
