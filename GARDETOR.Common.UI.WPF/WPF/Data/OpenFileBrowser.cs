using GARDETOR.Common.Core.Data;
using GARDETOR.Common.UI.Data;
using GARDETOR.Common.UI.WPF.Views;
using GARDETOR.Common.UI.WPF.ViewModels;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using System.Collections;

namespace GARDETOR.Common.UI.WPF.Data
{
	/// <summary>
	/// File browser used for importing datasets from the file system.
	/// </summary>
	partial class OpenFileBrowser : AOpenDatasetBrowser
	{
		#region Private fields

		/// <summary>
		/// Null until a selection has been made, despite the property comment promising an empty
		/// list.
		/// </summary>
		private System.Collections.Generic.List<IDataset> _selectedDatasets;
		
        /// <summary>
		/// Gets or sets the dataset format browser should recognize.
		/// </summary>
		private DatasetFormat _datasetFormat = DatasetFormat.ESRIShapefile;

        /// <summary>
        /// Lets ShowDialog(owner) be re-invoked on the main thread.
        /// </summary>
        private delegate DialogResultGI ShowDialogDelegate(IWindow owner);
		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the OpenFileBrowser class.
		/// </summary>
		public OpenFileBrowser()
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
		/// Gets currently selected datasets; Empty list if no datasets were selected.
		/// </summary>
		public override IList SelectedDatasets
		{
			get
			{
				return this._selectedDatasets;
			}
		}

		/// <summary>
		/// Gets currently selected workspace; Null if not workspace were selected.
		/// </summary>
		public override GARDETOR.Common.Core.Data.IWorkspace SelectedWorkspace
		{
			get
			{
				// This browser only selects datasets, so asking for a workspace always throws.
				throw new NotSupportedException();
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
