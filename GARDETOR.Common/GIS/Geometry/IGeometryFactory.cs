/*
 * Builds every geometry kind plus coordinates, envelopes and auxiliary data. Most kinds have three
 * creators: a copy, a copy that takes new auxiliary data and Z/M flags, and a build from parts
 * such as points, rings or line strings. It also supplies empty instances, well-known text reading
 * and writing, transfer of auxiliary data between geometries, and correction of Z/M values.
 */
using GARDETOR.Common.GIS.Cartography;
using GARDETOR.Common.GIS.CoordinateSystem;
using GARDETOR.Common.GIS.SensorSystem;
using System;
using System.Collections;
using System.Collections.Generic;


namespace GARDETOR.Common.GIS.Geometry
{
    public interface IGeometryFactory
    {
        /// <summary>
        /// Empty instances for envelope, generic geometry, polygon, line string and point, read as
        /// properties.
        /// </summary>
        IEnvelope EmptyEnvelope { get; }
        IGeometry EmptyGeometry { get; }
        IPolygon EmptyPolygon { get; }
        ILineString EmptyLineString { get; }
        IPoint EmptyPoint { get; }

        /// <summary>
        /// Picks an empty geometry by the coarse kind of BasicGeometryType rather than by
        /// GeometryType.
        /// </summary>
        IGeometry GetEmptyGeometry(BasicGeometryType geometryType);
        /// <summary>
        /// Ready-made auxiliary data whose names match the GeometryCreationMode values Unknown and
        /// Geoprocessing.
        /// </summary>
        IGeometryAuxiliaryData GeometryAuxiliaryDataUnknown { get; }
        IGeometryAuxiliaryData GeometryAuxiliaryDataGeoprocessing { get; }
        /// <summary>
        /// Point auxiliary data for digitised points takes snapping metadata and a time, while the
        /// GNSS form takes the receiver readings and a time.
        /// </summary>
        IGeometryAuxiliaryData CreatePointAuxiliaryDataDigitisation(ISnappingMetadata snappingMetadata, DateTime time);
        IGeometryAuxiliaryData CreatePointAuxiliaryDataGNSS(double altitude, GNSSCorrectionType correctionType, double course, double horizontalAccuracy, double pdop, int satelliteCountAvailable, int satelliteCountUsed, double speed, DateTime time);

        IGeometry CreateGeometry(IGeometry toCopy);
        /// <summary>
        /// Passing hasZ and hasM lets a copy fit a target that differs in Z or M from the source.
        /// The same argument order recurs in each typed copy overload below.
        /// </summary>
        IGeometry CreateGeometry(IGeometry toCopy, IGeometryAuxiliaryData auxiliaryData, bool hasZ, bool hasM);
        /// <summary>
        /// Parsing text returns a list, not one geometry, and every result gets the given spatial
        /// reference and auxiliary data.
        /// </summary>
        IList CreateGeometry(string wellKnownText, ISpatialReference spatialReference, IGeometryAuxiliaryData auxiliaryData);

        ILinearRing CreateLinearRing(ILinearRing toCopy);
        ILinearRing CreateLinearRing(ILinearRing toCopy, IGeometryAuxiliaryData auxiliaryData, bool hasZ, bool hasM);
        ILinearRing CreateLinearRing(IEnumerable pointList);

        ILineString CreateLineString(ILineString toCopy);
        ILineString CreateLineString(ILineString toCopy, IGeometryAuxiliaryData auxiliaryData, bool hasZ, bool hasM);
        ILineString CreateLineString(IEnumerable pointList);

        IMultiLineString CreateMultiLineString(IMultiLineString toCopy);
        IMultiLineString CreateMultiLineString(IMultiLineString toCopy, IGeometryAuxiliaryData auxiliaryData, bool hasZ, bool hasM);
        IMultiLineString CreateMultiLineString(IEnumerable lineStrings);

        IMultiPoint CreateMultiPoint(IMultiPoint toCopy);
        IMultiPoint CreateMultiPoint(IMultiPoint toCopy, IGeometryAuxiliaryData auxiliaryData, bool hasZ, bool hasM);
        IMultiPoint CreateMultiPoint(IEnumerable pointList);

        IMultiPolygon CreateMultiPolygon(IMultiPolygon toCopy);
        IMultiPolygon CreateMultiPolygon(IMultiPolygon toCopy, IGeometryAuxiliaryData auxiliaryData, bool hasZ, bool hasM);
        IMultiPolygon CreateMultiPolygon(IEnumerable polygons);
        /// <summary>
        /// Builds a multipolygon straight from rings, where CreateMultiPolygon(IEnumerable) takes
        /// polygons.
        /// </summary>
        IMultiPolygon CreateMultiPolygonFromLinearRings(IEnumerable linearRings);

        /// <summary>
        /// Coordinates carry no M; only the point creators below take m.
        /// </summary>
        ICoordinate CreateCoordinate(ICoordinate toCopy);
        ICoordinate CreateCoordinate(double x, double y);
        ICoordinate CreateCoordinate(double x, double y, double z);

        IPoint CreatePoint(IPoint toCopy);
        IPoint CreatePoint(IPoint toCopy, IGeometryAuxiliaryData auxiliaryData, bool hasZ, bool hasM);
        /// <summary>
        /// Point creators grow from x, y to x, y, z and to x, y, z, m, each with a spatial
        /// reference and auxiliary data.
        /// </summary>
        IPoint CreatePoint(double x, double y, ISpatialReference spatialReference, IGeometryAuxiliaryData auxiliaryData);
        IPoint CreatePoint(double x, double y, double z, ISpatialReference spatialReference, IGeometryAuxiliaryData auxiliaryData);
        IPoint CreatePoint(double x, double y, double z, double m, ISpatialReference spatialReference, IGeometryAuxiliaryData auxiliaryData);
        IPolygon CreatePolygon(IPolygon toCopy);
        IPolygon CreatePolygon(IPolygon toCopy, IGeometryAuxiliaryData auxiliaryData, bool hasZ, bool hasM);
        IPolygon CreatePolygon(ILinearRing linearRing);
        IPolygon CreatePolygon(IEnumerable linearRings);
        /// <summary>
        /// Turns a bounding box into a polygon, the same result type as IEnvelope.ToPolygon.
        /// </summary>
        IPolygon CreatePolygon(IEnvelope envelope);

        /// <summary>
        /// The bounds come in the order left, right, bottom, top: the horizontal pair first, then
        /// the vertical pair.
        /// </summary>
        IEnvelope CreateEnvelope(double left, double right, double bottom, double top, ISpatialReference spatialReference);
        IEnvelope CreateEnvelope(IPoint edge1, IPoint edge2);

        string GetWKT(IGeometry geometry);
        string GetWKTExtended(IGeometry geometry);
        /// <summary>
        /// Both transfer methods take a default auxiliary data value next to the source; the second
        /// matches sub-geometries against a list of sources.
        /// </summary>
        void TransferAuxiliaryData(IGeometry geometry, IGeometry sourceGeometry, IGeometryAuxiliaryData defaultGeometryAuxiliaryData);
        void TransferMatchingSubGeometryAuxiliaryData(IGeometry geometry, IList<IGeometry> sourceGeometries, IGeometryAuxiliaryData defaultGeometryAuxiliaryData);
        /// <summary>
        /// Returns a geometry adjusted to the requested Z and M flags.
        /// </summary>
        IGeometry CorrectZMValues(IGeometry geometry, bool hasZ, bool hasM);
    }
}
