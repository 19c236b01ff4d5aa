/*
 * Holds an observable rule set. It allows or forbids empty geometry, a target type other than the
 * expected one, and self-intersection, and sets minimum and maximum vertex spacing.
 */
using GARDETOR.Common.Core.Data;


namespace GARDETOR.Common.GIS.Geometry
{
    public interface IGeometryValidatorRuleSet : IObservableClass
    {
        IProperty<bool> AllowEmptyGeometry { get; }
        IProperty<bool> AllowDifferentTargetGeometryType { get; }
        IProperty<bool> AllowSelfIntersection { get; }
        IProperty<double> VertexDistanceMaximum { get; }
        IProperty<double> VertexDistanceMinimum { get; }
    }
}
