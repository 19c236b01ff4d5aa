/*
 * Numeric limits of a spatial reference. It gives the XY domain as an envelope and Z and M domains
 * as min/max pairs, together with resolution and tolerance values for XY, Z and M. It also gives
 * the linear unit of Z coordinates and a WKID code.
 */
using System;
using GARDETOR.Common.GIS.Geometry;
using GARDETOR.Common.Core.Units;

namespace GARDETOR.Common.GIS.CoordinateSystem
{
    public interface ISpatialReference
    {
        // Properties

        Double DomainMMax
        {
            get;
        }
        Double DomainMMin
        {
            get;
        }
        IEnvelope DomainXY
        {
            get;
        }
        Double DomainZMax
        {
            get;
        }
        Double DomainZMin
        {
            get;
        }
        /// <summary>
        /// Resolution and tolerance are given separately for each of M, XY and Z.
        /// </summary>
        Double ResolutionM
        {
            get;
        }
        Double ResolutionXY
        {
            get;
        }
        Double ResolutionZ
        {
            get;
        }
        Double ToleranceM
        {
            get;
        }
        Double ToleranceXY
        {
            get;
        }
        Double ToleranceZ
        {
            get;
        }
        ILinearUnit ZCoordinateUnit
        {
            get;
        }
        Int32 WKID
        {
            get;
        }
    }
}
