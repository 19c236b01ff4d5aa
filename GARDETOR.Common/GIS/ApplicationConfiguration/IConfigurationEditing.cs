/*
 * Observable editing section, reached through IConfigurationGISApplication.Editing. It holds
 * capture switches, default editor tracking column names, default validator rule sets and the
 * repeat-attributes settings. RepeatAttributesClearValues is the only method, and the
 * RepeatAttributeValuesCleared event hands its handlers this configuration as sender.
 */
using System.Collections.Generic;

using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Database.Schema;
using GARDETOR.Common.GIS.Geometry;

namespace GARDETOR.Common.GIS.ApplicationConfiguration
{
    /// <summary>
    /// Interface representing the editing configuration.
    /// </summary>
    public interface IConfigurationEditing : IObservableClass
    {
        #region Properties

        bool AllowPenCapturing { get; set; }

        bool BackupFeatureSketches { get; set; }

        /// <summary>
        /// These four default names are settable plain strings, whereas ITableSchema exposes the
        /// creator, creation time, editor and edit time columns as column schemas.
        /// </summary>
        string DefaultEditorTrackingCreatorColumnName { get; set; }

        string DefaultEditorTrackingCreationTimeColumnName { get; set; }

        string DefaultEditorTrackingEditorColumnName { get; set; }

        string DefaultEditorTrackingEditTimeColumnName { get; set; }

        /// <summary>
        /// Both rule sets are get-only, so they cannot be replaced through this interface.
        /// </summary>
        IGeometryValidatorRuleSet DefaultGeometryValidatorRuleSet { get; }

        ITopologyValidatorRuleSet DefaultTopologyValidatorRuleSet { get; }

        /// <summary>
        /// Each entry names a column by column, table and namespace name, as IColumnIdentifier
        /// defines.
        /// </summary>
        IList<IColumnIdentifier> RepeatAttributesColumns { get; }

        bool RepeatAttributesEnabled { get; set; }

        bool UsePromtCaptureOnly { get; set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Clears the repeated attribute values.
        /// </summary>
        void RepeatAttributesClearValues();

        #endregion Methods

        #region Events

        event ConfigurationEditingRepeatAttributeValuesCleared RepeatAttributeValuesCleared;

        #endregion Events
    }
}
