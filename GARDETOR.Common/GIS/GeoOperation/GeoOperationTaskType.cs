/*
 * Lists the task kinds the geo operation manager starts and describes. The five
 * ApplicationSpecific members take the values 0 to 4, and BufferGeometry is 5.
 */
namespace GARDETOR.Common.GIS.GeoOperation
{
    public enum GeoOperationTaskType
    {
        ApplicationSpecific1,
        ApplicationSpecific2,
        ApplicationSpecific3,
        ApplicationSpecific4,
        ApplicationSpecific5,
        BufferGeometry,
        DissolveFeatures,
        OffsetCopyGeometry,
        ReshapeGeometry,
        SplitFeature,
        StampOutGeometry,
        TransferAttributes,
        TransferGeometry
    }
}
