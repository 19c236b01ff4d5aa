
namespace GARDETOR.Common.GIS.Geometry
{
    /// <summary>
    /// Enum which definines the possible relations to check in a topology validator rule.
    /// </summary>
    public enum TopologyValidatorRuleRelation
    {
        /// <summary>
        /// The geometry of both rows are equal.
        /// </summary>
        Equals,
        /// <summary>
        /// The geometry of both rows are different.
        /// </summary>
        Different,
        /// <summary>
        /// The geometry of both rows are completely separate.
        /// </summary>
        Disjoint,
        /// <summary>
        /// The geometry of both rows are adjacent.
        /// </summary>
        Touches,
        /// <summary>
        /// The geometries of the rows are not adjacent.
        /// </summary>
        NotTouches,
        /// <summary>
        /// The geometry of the first row contains the geometry of the second row.
        /// </summary>
        Contains,
        /// <summary>
        /// The geometry of the first row does not contain the geometry of the second row.
        /// </summary>
        NotCountains,
        /// <summary>
        /// The geometry of the first row covers the geometry of the second row.
        /// </summary>
        Covers,
        /// <summary>
        /// The geometry of the first row doesn't cover the geometry of the second row.
        /// </summary>
        NotCovers,
        /// <summary>
        /// The geometries of the rows intersect.
        /// </summary>
        Intersects,
        /// <summary>
        /// First row is inside second row.
        /// </summary>
        Within,
        /// <summary>
        /// First row is not inside second row.
        /// </summary>
        NotWithin,
        /// <summary>
        /// The geometry of the first row is covered by the geometry of the second row.
        /// </summary>
        CoveredBy,
        /// <summary>
        /// The geometry of the first row is not covered by the geometry of the second row.
        /// </summary>
        NotCoveredBy,
        /// <summary>
        /// The geometries of both rows cross.
        /// </summary>
        Crosses,
        /// <summary>
        /// The geometries of both rows don't cross.
        /// </summary>
        NotCrosses,
        /// <summary>
        /// The geometries of both rows overlap.
        /// </summary>
        Overlaps,
        /// <summary>
        /// The geometries of both rows don't overlap.
        /// </summary>
        NotOverlaps
    }

    /// <summary>
    /// Enum which definies the behavior of the validation of a TopologyValidatorRule
    /// </summary>
    public enum TopologyValidatorRuleValidationMode
    {
        /// <summary>
        /// The topology validator rule is successfull if one 
        /// of the TopologyValidatorRuleTests is successfull.
        /// </summary>
        ValidationSuccessfullOnOnePositiveTest,
        /// <summary>
        /// The topology validator rule is successfull if all 
        /// of the TopologyValidatorRuleTests are successfull.
        /// </summary>
        ValidationSuccessfullOnAllTestsPositive
    }
}
