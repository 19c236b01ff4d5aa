using Microsoft.Win32;
using System.IO;

namespace GARDETOR.Common.UI.WPF.Data
{
	partial class SaveFileBrowser
	{
		#region Public methods

		/// <summary>
		/// Synchronously shows the browser owned by the given window.
		/// </summary>
		/// <param name="owner">Owner window; a null owner or one that is no WindowWPF shows the browser without an owner.</param>
		/// <returns>OK when a file was chosen, otherwise Cancel.</returns>
		public override DialogResultGI ShowDialog(IWindow owner)
		{
			if (!Global.Core.TaskManagement.ApplicationMainThreadDispatcher.CheckAccess())
			{
				return (DialogResultGI)Global.Core.TaskManagement.ApplicationMainThreadDispatcher.Invoke(new ShowDialogDelegate(this.ShowDialog), owner);
			}

			// Without a filter of the caller's the files of the dataset format are offered.
			FileFilter defaultFilter = new FileFilter(new[] { "shp" }, "ESRI Shapefile");
			SaveFileDialog saveFileDialog = new SaveFileDialog
			{
				Title = this.Title,
				Filter = (this.Filter != null) ? this.Filter.Expression : defaultFilter.Expression,
				DefaultExt = defaultFilter.DefaultFileExtension,
				FileName = this.DefaultDatasetName ?? "",
				OverwritePrompt = true
			};
			if (this.InitialWorkspacePath != null)
			{
				saveFileDialog.InitialDirectory = this.InitialWorkspacePath.ToString();
			}

			WindowWPF ownerWindow = owner as WindowWPF;
			bool? result = (ownerWindow != null) ? saveFileDialog.ShowDialog(ownerWindow.Window) : saveFileDialog.ShowDialog();
			if (result != true)
			{
				return DialogResultGI.Cancel;
			}

			// The dataset is the file in its directory, which is the workspace.
			this._datasetName = Path.GetFileName(saveFileDialog.FileName);
			this._selectedWorkspace = Global.Core.FileSystem.PathFactory.CreateDirectoryPath(Path.GetDirectoryName(saveFileDialog.FileName));
			return DialogResultGI.OK;
		}

		#endregion
	}
}
