/*
 * Keeps the active map tool, registers custom tools and finds tools by type. Tools are switched by
 * type, by instance, to the default or back to the previous one, and each switch is reported with
 * a reason.
 */
using System;

namespace GARDETOR.Common.GIS.Cartography
{
    public interface IMapToolManager
    {
        // Properties

        IMapTool ActiveMapTool
        {
            get;
        }


        // Methods

        void AddCustomMapTool (IMapTool mapTool);
        IMapTool GetMapTool (MapToolType mapToolType);
        /// <summary>
        /// The bool return reports whether the switch succeeded; isAvailableAsPreviousMapTool
        /// decides whether SetActivePreviousMapTool can later return to this tool.
        /// </summary>
        Boolean SetActiveMapTool (MapToolType mapToolType, Boolean isAvailableAsPreviousMapTool);
        Boolean SetActiveMapTool (IMapTool mapTool, Boolean isAvailableAsPreviousMapTool);
        Boolean SetActiveDefaultMapTool ();
        Boolean SetActivePreviousMapTool ();


        // Events

        event MapToolManagerActiveMapToolChanged ActiveMapToolChanged;
    }
}
