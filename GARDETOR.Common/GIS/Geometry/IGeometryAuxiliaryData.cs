/*
 * Holds metadata kept with a geometry: how it was created, a validation result and a time stamp.
 */
using GARDETOR.Common.GIS.SensorSystem;
using System;

namespace GARDETOR.Common.GIS.Geometry
{
    public interface IGeometryAuxiliaryData
    {
        GeometryCreationMode CreationMode { get; }
        IGeometryValidatorResult GeometryValidatorResult { get; }
        DateTime Time { get; }
    }
}
