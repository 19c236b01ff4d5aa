using GARDETOR.Common.GIS.GeoOperation;
using System;
using System.Collections;
using System.Collections.Generic;

namespace GARDETOR.Common.GIS.Geometry
{
    /// <summary>
    /// A line geometry, either a line string or a ring.
    /// </summary>
    public interface ICurve : IGeometry
    {
        /// <summary>
        /// Gibt die Länge zurück.
        /// </summary>
        double Length { get; }

        /// <summary>
        /// Gibt den Mittelpunkt zurück.
        /// </summary>
        IPoint MidPoint { get; }

        /// <summary>
        /// Gibt eine Liste der einfachen Selbstdurchdringungen des Curves ohne Zusatzinformationen zurück.
        /// </summary>
        IList SelfIntersections { get; }

        /// <summary>
        /// Gibt eine Liste der einfachen Selbstdurchdringungen des Curves mit Zusatzinformationen zurück.
        /// Es wird die Schnittegeometrie und die erste/zweite Teilgeometrie des Curves zurückgegeben.
        /// </summary>
        IList<Tuple<IPoint, ICurve, ICurve>> SelfIntersectionsAdvanced { get; }

        /// <summary>
        /// Teilt den Curves anhand eines andere Curves.
        /// </summary>
        /// <param name="curve">andere Curves</param>
        /// <returns>IList <ICurve></returns>
        IList Split(ICurve curve);

        /// <summary>
        /// Erstellt eine Kopie in der gewünschten Richtung.
        /// </summary>
        /// <param name="distance">gewünschter Abstand</param>
        /// <param name="direction">Richtung der Kopie (links, rechts, beidseitig)</param>
        /// <param name="numberOfPointsInCurve">Anzahl Curvepunkten (1 bis 100)</param>
        /// <returns>ICurves</returns>
        ICurve CopyOffset(double distance, CopyOffsetDirection direction, int numberOfPointsInCurve);

        /// <summary>
        /// Erstellt einen Buffer mit der Linie als Quelle. Alternative zum BufferOperator.
        /// </summary>
        /// <param name="distance">Buffer-Radius</param>
        /// <returns>IGeometry</returns>
        IGeometry Buffer(double distance, BufferLineCapStyle bufferLineCapStyle);
    }
}
