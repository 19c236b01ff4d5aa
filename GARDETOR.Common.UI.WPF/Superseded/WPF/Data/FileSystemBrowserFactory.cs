/*
 * Supplies the file-system open and save dataset browsers; both workspace browser methods throw
 * NotSupportedException because this factory has no workspace browsers.
 */
using GARDETOR.Common.UI.Data;

namespace GARDETOR.Common.UI.WPF.Data
{
    internal class FileSystemBrowserFactory : IWorkspaceBrowserFactory
    {
        public IOpenDatasetBrowser CreateOpenDatasetBrowser()
        {
            return new OpenFileBrowser();
        }

        public IOpenWorkspaceBrowser CreateOpenWorkspaceBrowser()
        {
            throw new System.NotSupportedException();
        }

        public ISaveDatasetBrowser CreateSaveDatasetBrowser()
        {
            return new SaveFileBrowser();
        }

        public ISaveWorkspaceBrowser CreateSaveWorkspaceBrowser()
        {
            throw new System.NotSupportedException();
        }
    }
}
