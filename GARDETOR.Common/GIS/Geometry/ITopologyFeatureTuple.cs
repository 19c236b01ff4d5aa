/*
 * Pairs the left and right features of a topology check with the list of their invalid parts.
 */
using System.Collections.Generic;
using System.Collections;
using GARDETOR.Common.GIS.Data;

namespace GARDETOR.Common.GIS.Geometry
{
    public interface ITopologyFeatureTuple
    {
        IFeature LeftFeature { get; }
        IFeature RightFeature { get; }
        IList InvalidPartsList { get; }
    }
}
