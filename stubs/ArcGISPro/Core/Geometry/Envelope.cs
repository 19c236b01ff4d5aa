// Stand-in for ArcGIS.Core.Geometry.Envelope of the ArcGIS Pro SDK: an immutable rectangle that
// keeps the four values it was built with. Built through EnvelopeBuilder.
namespace ArcGIS.Core.Geometry
{
    /// <summary>
    /// Axis-parallel rectangle (stand-in).
    /// </summary>
    public sealed class Envelope : Geometry
    {
        #region Construction

        internal Envelope(double xMin, double yMin, double xMax, double yMax)
        {
            XMin = xMin;
            YMin = yMin;
            XMax = xMax;
            YMax = yMax;
        }

        #endregion Construction

        #region Properties

        public double XMin { get; }

        public double YMin { get; }

        public double XMax { get; }

        public double YMax { get; }

        /// <summary>
        /// An envelope is its own extent.
        /// </summary>
        public override Envelope Extent
        {
            get { return this; }
        }

        #endregion Properties
    }
}
