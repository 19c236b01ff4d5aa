/*
 * Names the kinds of sketch change: one per vertex method of ISketchGeometryEditor, plus
 * SketchReplace.
 */
namespace GARDETOR.Common.GIS.Geometry
{
    public enum SketchGeometryChangeAction
    {
        SketchReplace,
        VertexAdd,
        VertexDelete,
        VertexInsert,
        VertexMove
    }
}
