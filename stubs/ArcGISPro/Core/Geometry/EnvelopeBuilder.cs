// Stand-in for ArcGIS.Core.Geometry.EnvelopeBuilder of the ArcGIS Pro SDK: only the static
// CreateEnvelope(xMin, yMin, xMax, yMax) that the add-in calls.
namespace ArcGIS.Core.Geometry
{
    /// <summary>
    /// Builds envelopes (stand-in).
    /// </summary>
    public sealed class EnvelopeBuilder
    {
        private EnvelopeBuilder()
        {
        }

        /// <summary>
        /// Creates an envelope from its four values, kept as given.
        /// </summary>
        public static Envelope CreateEnvelope(double xMin, double yMin, double xMax, double yMax)
        {
            return new Envelope(xMin, yMin, xMax, yMax);
        }
    }
}
