/*
 * Defines an interactive geometry sketch with a timeline navigator over geometries. New starts an
 * empty sketch of a basic type or from a feature sketch, and Edit starts one from an existing
 * geometry or feature sketch. The vertex methods then change it, with the current part, segment
 * and vertex tracked. Finish returns the geometry, and Cancel drops it. Events report activation,
 * enable state, selection changes, sketch start, finish, cancel, and changes before and after they
 * happen.
 */
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.GIS.Cartography;

namespace GARDETOR.Common.GIS.Geometry
{
    public interface ISketchGeometryEditor : ITimelineNavigator<IGeometry>
    {
        bool Active { get; }
        BasicGeometryType BasicGeometryType { get; }
        IGeometry CurrentPart { get; }
        ILineString CurrentSegment { get; set; }
        IPoint CurrentVertex { get; set; }
        bool Enabled { get; set; }
        IGeometry Sketch { get; }
        void Cancel();
        void Edit(IGeometry geometry);
        void Edit(IFeatureSketch featureSketch);
        IGeometry Finish();
        void New(BasicGeometryType basicGeometryType);
        void New(IFeatureSketch featureSketch);
        /// <summary>
        /// Add, insert, move and delete each match a member of SketchGeometryChangeAction.
        /// </summary>
        void VertexAdd(IPoint vertex);
        void VertexDelete();
        void VertexInsert(IPoint vertex);
        void VertexMove(IPoint newVertex);
        event SketchGeometryEditorActiveChanged ActiveChanged;
        event SketchGeometryEditorCurrentSegmentChanged CurrentSegmentChanged;
        event SketchGeometryEditorCurrentVertexChanged CurrentVertexChanged;
        event SketchGeometryEditorEnabledChanged EnabledChanged;
        event SketchGeometryEditorSketchCanceled SketchCanceled;
        event SketchGeometryEditorSketchChanged SketchChanged;
        event SketchGeometryEditorSketchChanging SketchChanging;
        event SketchGeometryEditorSketchStarted SketchStarted;
        event SketchGeometryEditorSketchFinished SketchFinished;
        event SketchGeometryEditorVertexChanging SketchVertexChanging;
        event SketchGeometryEditorStateChanged SketchGeometryEditorStateChanged;
    }
    public delegate void SketchGeometryEditorActiveChanged();
    public delegate void SketchGeometryEditorCurrentSegmentChanged();
    public delegate void SketchGeometryEditorCurrentVertexChanged();
    public delegate void SketchGeometryEditorEnabledChanged();
    public delegate void SketchGeometryEditorSketchCanceled();
    /// <summary>
    /// Unlike the parameterless delegates above, the changing and changed handlers receive event
    /// arguments.
    /// </summary>
    public delegate void SketchGeometryEditorSketchChanged(SketchChangedEventArgs eventArgs);
    public delegate void SketchGeometryEditorSketchChanging(SketchChangingEventArgs eventArgs);
}
