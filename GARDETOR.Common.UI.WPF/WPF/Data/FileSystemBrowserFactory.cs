using System;
using GARDETOR.Common.UI.Data;

namespace GARDETOR.Common.UI.WPF.Data
{
	/// <summary>
	/// File system browser factory.
	/// </summary>
	class FileSystemBrowserFactory : IWorkspaceBrowserFactory
	{
		#region Constructors		

		/// <summary>
		/// Initilizes a new instance of the FileSystemBrowserFactory class.
		/// </summary>
		public FileSystemBrowserFactory() : base()
		{
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Creates an open dataset browser.
		/// </summary>
		public IOpenDatasetBrowser CreateOpenDatasetBrowser()
		{
			// Every call returns a new browser, so no selection carries over between uses.
			return new OpenFileBrowser();
		}

		/// <summary>
		/// Open workspace browsers are not supported.
		/// </summary>
		public IOpenWorkspaceBrowser CreateOpenWorkspaceBrowser()
		{
			// Only dataset browsing is supported; workspace browsers always throw.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Creates a save dataset browser.
		/// </summary>
		public ISaveDatasetBrowser CreateSaveDatasetBrowser()
		{			
			return new SaveFileBrowser();
		}

		/// <summary>
		/// Save workspace browsers are not supported.
		/// </summary>
		public ISaveWorkspaceBrowser CreateSaveWorkspaceBrowser()
		{
			throw new NotSupportedException();
		}

		#endregion
	}
}
