using System.Collections;

namespace GARDETOR.Common.GIS
{
    /// <summary>
    /// @cond DOC_HIDDEN
    /// </summary>
    public delegate void GISModuleManagerInitializationGUIFinished(IList viewModels, IList printMapTemplates);
}
