/*
 * Supplies the WPF file-system browser factory and message-box factory, each created with a
 * default implementation on first read and replaceable through its setter.
 */
namespace GARDETOR.Common.UI
{
    using GARDETOR.Common.UI.Data;
    using GARDETOR.Common.UI.WPF.Data;


    internal class EnvironmentWPF : IEnvironmentWPF
    {
        private IWorkspaceBrowserFactory _fileSystemBrowserFactory;
        private IMsgBoxFactory _msgBoxFactory;


        public IWorkspaceBrowserFactory FileSystemBrowserFactory
        {
            get
            {
                // Assigning null through the setter does not stick: the next read creates a fresh
                // default factory, and the same holds for MsgBoxFactory.
                if (_fileSystemBrowserFactory == null)
                {
                    _fileSystemBrowserFactory = new FileSystemBrowserFactory();
                }

                return _fileSystemBrowserFactory;
            }
            set { _fileSystemBrowserFactory = value; }
        }

        public IMsgBoxFactory MsgBoxFactory
        {
            get
            {
                if (_msgBoxFactory == null)
                {
                    _msgBoxFactory = new GARDETOR.Common.UI.WPF.MsgBoxFactory();
                }

                return _msgBoxFactory;
            }
            set { _msgBoxFactory = value; }
        }
    }
}
