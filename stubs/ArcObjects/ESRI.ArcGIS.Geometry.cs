// Stand-in for ArcObjects (ESRI.ArcGIS.Geometry): the rectangle (envelope) that describes a map extent;
// EnvelopeClass keeps its four values.
namespace ESRI.ArcGIS.Geometry
{
    /// <summary>
    /// An axis-parallel rectangle.
    /// </summary>
    public interface IEnvelope
    {
        double XMin { get; set; }
        double YMin { get; set; }
        double XMax { get; set; }
        double YMax { get; set; }
    }

    /// <summary>
    /// Keeps the four values it is given.
    /// </summary>
    public class EnvelopeClass : IEnvelope
    {
        public double XMin { get; set; }
        public double YMin { get; set; }
        public double XMax { get; set; }
        public double YMax { get; set; }
    }
}
