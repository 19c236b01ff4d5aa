using GARDETOR.Common.Core.Data;
using Microsoft.Win32;
using System.Linq;

namespace GARDETOR.Common.UI.WPF.Data
{
	partial class OpenFileBrowser
	{
		#region Public methods

		/// <summary>
		/// Synchronously shows the browser owned by the given window.
		/// </summary>
		/// <param name="owner">Owner window; a null owner or one that is no WindowWPF shows the browser without an owner.</param>
		/// <returns>OK when files were chosen, otherwise Cancel.</returns>
		public override DialogResultGI ShowDialog(IWindow owner)
		{
			if (!Global.Core.TaskManagement.ApplicationMainThreadDispatcher.CheckAccess())
			{
				return (DialogResultGI)Global.Core.TaskManagement.ApplicationMainThreadDispatcher.Invoke(new ShowDialogDelegate(this.ShowDialog), owner);
			}

			// Without a filter of the caller's the files of the dataset format are offered.
			OpenFileDialog openFileDialog = new OpenFileDialog
			{
				Title = this.Title,
				Multiselect = this.AllowMultiSelect,
				Filter = (this.Filter != null) ? this.Filter.Expression : new FileFilter(new[] { "shp" }, "ESRI Shapefile").Expression,
				CheckFileExists = true
			};
			if (this.InitialWorkspacePath != null)
			{
				openFileDialog.InitialDirectory = this.InitialWorkspacePath.ToString();
			}

			WindowWPF ownerWindow = owner as WindowWPF;
			bool? result = (ownerWindow != null) ? openFileDialog.ShowDialog(ownerWindow.Window) : openFileDialog.ShowDialog();
			if (result != true)
			{
				return DialogResultGI.Cancel;
			}

			// A file path is a dataset of the file system.
			this._selectedDatasets = openFileDialog.FileNames.Select(fileName => (IDataset)Global.Core.FileSystem.PathFactory.CreateFilePath(fileName)).ToList();
			return DialogResultGI.OK;
		}

		#endregion
	}
}
