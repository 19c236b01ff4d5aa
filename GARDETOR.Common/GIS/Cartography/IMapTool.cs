/*
 * Describes one map tool: its ID, display name, type, one-time flag and any auxiliary data.
 */
using System;

namespace GARDETOR.Common.GIS.Cartography
{
    public interface IMapTool
    {
        // Properties

        Object AuxiliaryData
        {
            get;
            set;
        }
        String DisplayName
        {
            get;
        }
        String ID
        {
            get;
        }
        MapToolType MapToolType
        {
            get;
        }
        /// <summary>
        /// Marks a tool meant for one use, like the OneTime zoom entries in MapToolType.
        /// </summary>
        Boolean OneTimeUsage
        {
            get;
        }
    }
}
