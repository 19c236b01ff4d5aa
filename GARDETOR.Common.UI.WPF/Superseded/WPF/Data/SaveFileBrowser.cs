/*
 * The save counterpart for file-system datasets: the format is fixed to FileSystem, DatasetName
 * and SelectedWorkspace are read-only views of fields, and the parameterless ShowDialog calls the
 * owner overload with a null owner.
 */
using System;
using System.Windows;
using Microsoft.Win32;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.UI.Data;

namespace GARDETOR.Common.UI.WPF.Data
{
    internal partial class SaveFileBrowser : ASaveDatasetBrowser
    {
        private delegate DialogResultGI ShowDialogDelegate(IWindow owner);
        /// <summary>
        /// Both fields stay null until assigned; the public properties only read them.
        /// </summary>
        private string _datasetName;
        private IWorkspace _selectedWorkspace;

        public SaveFileBrowser()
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
                throw new NotSupportedException();
            }
        }

        public override string DatasetName
        {
            get
            {
                return _datasetName;
            }
        }

        public override IWorkspace SelectedWorkspace
        {
            get
            {
                return _selectedWorkspace;
            }
        }

        public override DialogResultGI ShowDialog()
        {
            return ShowDialog(null);
        }
    }
}
