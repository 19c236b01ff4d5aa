/*
 * Describes the stake-out settings as one observable settings object. Switches turn stake-out, use
 * of GNSS EPE tolerances, the shadow of recent GNSS positions and north-up map orientation on or
 * off. Doubles hold the XY and Z position tolerances and a radius for freezing the direction. A
 * list of scales completes the settings.
 */
using System.Collections.Generic;
using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.GIS.ApplicationConfiguration
{
    public interface IConfigurationStakeOut : IObservableClass
    {
        bool StakeOutEnabled
        {
            get;
            set;
        }
        bool UseGnssEpeToleranceValues
        {
            get;
            set;
        }
        double PositionToleranceXY
        {
            get;
            set;
        }
        double PositionToleranceZ
        {
            get;
            set;
        }
        /// <summary>
        /// There is no setter, so a caller can't replace the list through this interface, only
        /// change its items if the list allows it.
        /// </summary>
        IList<double> ScaleList
        {
            get;
        }
        bool ShowShadowOfLastGNSSPositions
        {
            get;
            set;
        }
        bool KeepMapNorthOriented
        {
            get;
            set;
        }
        double RadiusToFreezeDirection
        {
            get;
            set;
        }
    }
}
