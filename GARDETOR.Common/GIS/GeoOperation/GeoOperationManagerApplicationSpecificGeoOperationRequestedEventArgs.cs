/*
 * Event arguments asking for an application-specific geo operation task of a given type, fixed at
 * construction.
 */
using System;
using GARDETOR.Common.GIS.GeoOperation;

namespace GARDETOR.Common.GIS.GeoOperation
{
    public class GeoOperationManagerApplicationSpecificGeoOperationRequestedEventArgs : EventArgs
    {
        public GeoOperationManagerApplicationSpecificGeoOperationRequestedEventArgs(GeoOperationTaskType requestedGeoOperationTaskType)
        {
            RequestedGeoOperationTaskType = requestedGeoOperationTaskType;
        }

        public GeoOperationTaskType RequestedGeoOperationTaskType { get; }
        /// <summary>
        /// Null until a handler sets it to supply the task.
        /// </summary>
        public IGeoOperationTask ApplicationSpecificGeoOperationTask { get; set; }
    }
}
