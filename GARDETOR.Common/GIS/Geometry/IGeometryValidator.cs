/*
 * Checks a geometry against a rule set. One call gives a full result for a target basic type, and
 * the other overloads test vertex spacing alone, for a whole geometry or for one vertex in a list.
 */
using System.Collections;
using System.Collections.Generic;
using GARDETOR.Common.Core;
using GARDETOR.Common.GIS.Cartography;


namespace GARDETOR.Common.GIS.Geometry
{
    public interface IGeometryValidator
    {
        bool ValidateVertexDistance(IGeometryValidatorRuleSet ruleSet, IGeometry geometry);
        /// <summary>
        /// Checks one vertex by index within a vertex list, so spacing can be tested while a shape
        /// is still a list of points.
        /// </summary>
        bool ValidateVertexDistance(IGeometryValidatorRuleSet ruleSet, IList vertices, int indexOfVertex, BasicGeometryType basicGeometryType);
        IGeometryValidatorResult Validate(IGeometryValidatorRuleSet ruleSet, IGeometry geometry, BasicGeometryType basicGeometryTargetType);
    }
}
