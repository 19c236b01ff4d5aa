/*
 * Disposable container of named datasets that can be opened, checked for existence, deleted,
 * listed and imported.
 */
using System;
using System.Collections.Generic;

namespace GARDETOR.Common.Core.Data {
	public interface IWorkspace : IWorkspaceInformation, IDisposable {
		IPropertySet ConnectionProperties { get; }
		DatasetFormat SupportedDatasetFormats { get; }
		void Delete(string datasetName);
		void Delete(IDataset dataset);
		bool Exists(string datasetName);
		IList<string> GetDatasetNames();
		IDataset Import(IDataset dataset);
		IDataset Import(IDataset dataset, string newDatasetName);
		void Import(IWorkspace workspace);
		IDataset Open(string datasetName);
		/// <summary>
		/// Returns a ValidateDatasetNameResult and passes back a corrected name through the out
		/// parameter; OK is the zero member, so it is also the enum's default value.
		/// </summary>
		ValidateDatasetNameResult ValidateDatasetName(string datasetName, out string correctedDatasetName);
	}

	public enum ValidateDatasetNameResult {
		OK,
		InvalidChar,
		InvalidStartingChar,
		MaximumLengthExceeded,
		ReservedWord
	}
}
