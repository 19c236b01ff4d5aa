/*
 * Built-in map tool types, with None for no tool and Custom for tools registered through
 * AddCustomMapTool.
 */
namespace GARDETOR.Common.GIS.Cartography
{
    public enum MapToolType
    {
        None, 
        Identify,
        Pan,
        PickSingleFeature,
        PickSingleVertex,
        PromptCapture,
        Select,
        VertexMove,
        VertexInsert,
        VertexAppend,
        ZoomIn,
        ZoomInOneTime,
        ZoomOut,
        ZoomOutOneTime,
        Custom
    }
}
