/*
 * Describes a table whose rows carry geometry. It joins the row and schema contract of ITable with
 * IFeatureSource, and adds the geometry kind, the coordinate system, the Z and M flags, and the
 * schema columns for shape, area and length.
 */
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Logging;
using GARDETOR.Common.Database;
using GARDETOR.Common.Database.Schema;
using GARDETOR.Common.GIS.CoordinateSystem;
using GARDETOR.Common.GIS.Data;
using GARDETOR.Common.GIS.Geometry;

namespace GARDETOR.Common.GIS.Data
{
    public interface IFeatureTable : ITable, IFeatureSource
    {
        BasicGeometryType BasicGeometryType { get; }
        ICoordinateSystem CoordinateSystem { get; }
        IColumnSchema GeometryColumn { get; }
        IColumnSchema GeometryAreaColumn { get; }
        IColumnSchema GeometryLengthColumn { get; }
        bool HasM { get; }
        bool HasZ { get; }
        bool IsEditableGeometry { get; }
    }
}
