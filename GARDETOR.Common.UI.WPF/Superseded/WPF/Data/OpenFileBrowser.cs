/*
 * The open browser for file-system datasets. Its format is fixed to FileSystem and cannot be set,
 * it offers no workspace selection, and the parameterless ShowDialog calls the owner overload with
 * a null owner.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Microsoft.Win32;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.UI.Data;
using GARDETOR.Global.Core;
using GARDETOR.Global.Core.FileSystem;
using GARDETOR.Global.Core.GIS;
using GARDETOR.Global.Core.GIS.IO;

namespace GARDETOR.Common.UI.WPF.Data
{
    internal partial class OpenFileBrowser : AOpenDatasetBrowser
    {
        private delegate DialogResultGI ShowDialogDelegate(IWindow owner);

        /// <summary>
        /// SelectedDatasets returns this list itself, so it is null until something assigns it, and
        /// callers share the same instance.
        /// </summary>
        private List<IDataset> _selectedDatasets;

        public OpenFileBrowser()
        {
        }

        public override DatasetFormat DatasetFormat
        {
            get
            {
                return DatasetFormat.FileSystem;
            }
            set
            {
                // The format is fixed, so any attempt to set it throws.
                throw new NotSupportedException();
            }
        }

        public override System.Collections.IList SelectedDatasets
        {
            get
            {
                return _selectedDatasets;
            }
        }

        public override IWorkspace SelectedWorkspace
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        public override DialogResultGI ShowDialog()
        {
            return ShowDialog(null);
        }
    }
}
