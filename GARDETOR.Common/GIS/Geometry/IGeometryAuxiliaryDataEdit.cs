/*
 * Gives write access to the validation result that IGeometryAuxiliaryData only reads.
 */
namespace GARDETOR.Common.GIS.Geometry
{
    public interface IGeometryAuxiliaryDataEdit
    {
        IGeometryValidatorResult GeometryValidatorResult { get; set; }
    }
}
