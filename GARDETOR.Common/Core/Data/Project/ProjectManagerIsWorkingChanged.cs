namespace GARDETOR.Common.Core.Data.Project
{
    /// <summary>
    /// @cond DOC_HIDDEN
    /// </summary>
    public delegate void ProjectManagerIsWorkingChanged(bool isWorking);
}
