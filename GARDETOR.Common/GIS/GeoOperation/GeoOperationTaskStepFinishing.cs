namespace GARDETOR.Common.GIS.GeoOperation
{
    /// <summary>
    /// @cond DOC_HIDDEN
    /// </summary>
    public delegate void GeoOperationTaskStepFinishing(IGeoOperationTask sender, object stepData);
}
