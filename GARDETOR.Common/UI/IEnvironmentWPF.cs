/*
 * Bundles two settable factories, one for message boxes and one for workspace browsers.
 */
using GARDETOR.Common.UI.Data;

namespace GARDETOR.Common.UI
{
    public interface IEnvironmentWPF
    {
        IMsgBoxFactory MsgBoxFactory { get; set; }
        IWorkspaceBrowserFactory FileSystemBrowserFactory { get; set; }
    }
}
