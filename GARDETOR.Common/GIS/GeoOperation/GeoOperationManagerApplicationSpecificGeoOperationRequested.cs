/*
 * Handler type for the manager's ApplicationSpecificGeoOperationRequested event, receiving the
 * manager and the event arguments.
 */
namespace GARDETOR.Common.GIS.GeoOperation
{
    public delegate void GeoOperationManagerApplicationSpecificGeoOperationRequested(IGeoOperationManager sender, GeoOperationManagerApplicationSpecificGeoOperationRequestedEventArgs e);
}
