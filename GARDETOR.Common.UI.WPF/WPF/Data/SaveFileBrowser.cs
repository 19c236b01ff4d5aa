using GARDETOR.Common.Core.Data;
using GARDETOR.Common.UI.Data;
using GARDETOR.Common.UI.WPF.ViewModels;
using GARDETOR.Common.UI.WPF.Views;
using Microsoft.Win32;
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace GARDETOR.Common.UI.WPF.Data
{
	/// <summary>
	/// File browser used for exporting datasets in the file system.
	/// </summary>
    partial class SaveFileBrowser : ASaveDatasetBrowser
    {
		#region Private fields

		/// <summary>
		/// Null until the dialog has set a name.
		/// </summary>
		private string _datasetName;

		/// <summary>
		/// Gets or sets the dataset format browser should recognize.
		/// </summary>
		private DatasetFormat _datasetFormat = DatasetFormat.ESRIShapefile;

		private IWorkspace _selectedWorkspace;

		/// <summary>
		/// Lets ShowDialog(owner) be re-invoked on the main thread.
		/// </summary>
		private delegate DialogResultGI ShowDialogDelegate(IWindow owner);

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the SaveFileBrowser class.
		/// </summary>
		public SaveFileBrowser()
		{
		}

		#endregion

		#region Public properties

		/// <summary>
		/// Gets or sets the dataset format browser should recognize.
		/// </summary>
		public override DatasetFormat DatasetFormat
		{
			get
			{
				return this._datasetFormat;
			}
			set
			{
				// ESRI shapefile is the only accepted format; any other value throws and keeps the
				// current format.
				switch (value)
				{
					case DatasetFormat.ESRIShapefile:
						this._datasetFormat = value;
						break;

					default:
						throw new NotSupportedException();
				}
			}
		}

		/// <summary>
		/// Currently selected dataset name.
		/// </summary>
		public override string DatasetName
		{
			get
			{
				return this._datasetName;
			}
		}

		/// <summary>
		/// Gets currently selected workspace; Null if not workspace were selected.
		/// </summary>
		public override GARDETOR.Common.Core.Data.IWorkspace SelectedWorkspace
		{
			get
			{
				// Null until a workspace has been chosen in the dialog.
				return this._selectedWorkspace;
			}
		}

		#endregion

		#region Public methods
		
		/// <summary>
		/// Synchronously shows the browser with ownerless window.
		/// </summary>
		/// <returns>Browser's result.</returns>
		public override DialogResultGI ShowDialog()
		{
			// A null owner shows the dialog without an owner window.
			return this.ShowDialog(null);
		}
		
		#endregion
	}
}
