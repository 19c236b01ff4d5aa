/*
 * Abstract base for workspaces. The only state it holds is the category, fixed at construction;
 * every other member is left to subclasses.
 */
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using GARDETOR.Common.Core.FileSystem;

namespace GARDETOR.Common.Core.Data {
  public abstract class AWorkspace : IWorkspace {
    protected AWorkspace(WorkspaceCategory workspaceCategory) {
      WorkspaceCategory = workspaceCategory;
    }

    #region IWorkspace Members

    public abstract IPropertySet ConnectionProperties {
      get;
    }

    /// <summary>
    /// The only member here marked IncludeInMemento. The get-only auto-property can be set only in
    /// the constructor.
    /// </summary>
    [IncludeInMemento]
    public WorkspaceCategory WorkspaceCategory {
      get;
    }

    public abstract string Description {
      get;
    }

    public abstract string Name {
      get;
    }

    public abstract IPath Path {
      get;
    }

    public abstract DatasetFormat SupportedDatasetFormats {
      get;
    }

    public abstract void Delete(IDataset dataset);

    public abstract void Delete(string datasetName);

    public abstract void Dispose();

    public abstract bool Exists(string datasetName);

    public abstract IList<string> GetDatasetNames();

    public abstract IDataset Import(IDataset dataset);

    public abstract IDataset Import(IDataset dataset, string newDatasetName);

    public abstract void Import(IWorkspace workspace);

    public abstract IDataset Open(string datasetName);

    public abstract ValidateDatasetNameResult ValidateDatasetName(string datasetName, out string correctedDatasetName);

    #endregion
  }
}
