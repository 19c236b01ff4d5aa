/*
 * Declares a disposable named dataset with a format and owning workspace, plus a same-data-source
 * check.
 */
using System;
using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Core.Data
{
    public interface IDataset : System.IDisposable
    {
        string Name { get; }

        DatasetFormat DatasetFormat { get; }

        IWorkspace Workspace { get; }

        bool EqualsDataSource(IDataset dataset);
    }
}
