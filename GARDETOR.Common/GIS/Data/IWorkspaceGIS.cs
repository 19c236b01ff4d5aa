/*
 * Extends a workspace with its GIS type, the creation of plain tables, feature tables and nested
 * datasets, and an edit session run at workspace level.
 */
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.GIS.CoordinateSystem;
using GARDETOR.Common.GIS.Geometry;
using System.Collections.Generic;

namespace GARDETOR.Common.GIS.Data
{
    public interface IWorkspaceGIS : IWorkspace
    {
        WorkspaceTypeGIS WorkspaceTypeGIS { get; }
        ITable CreateTable(string tableName, System.Collections.IEnumerable columnSchemas);
        /// <summary>
        /// Unlike CreateTable, a feature table must be given its geometry type, its Z and M flags
        /// and its coordinate system when it is created.
        /// </summary>
        IFeatureTable CreateFeatureTable(string featureTableName, System.Collections.IEnumerable columnSchemas, GeometryType geometryType, bool hasZ, bool hasM, ICoordinateSystem coordinateSystem);
        IDataset CreateNestedWorkspaceDataset(string nestedWorkspaceDatasetName);
        bool EditSessionActive { get; }
        /// <summary>
        /// The start flag selects undo/redo support, and the stop flag selects whether edits are
        /// saved.
        /// </summary>
        void EditSessionStart(bool useUndoRedo);
        void EditSessionStop(bool save);
    }
}
