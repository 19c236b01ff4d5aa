// Stand-in for Ptv.XServer.Controls.Map.MapRectangle: a rectangle in map coordinates (x to the east, y to the north),
// the envelope that FormsMap.SetEnvelope shows.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Ptv.XServer.Controls.Map
{
    /// <summary>
    /// A rectangle in map coordinates.
    /// </summary>
    public class MapRectangle
    {
        /// <summary>
        /// The smallest rectangle holding the points.
        /// </summary>
        /// <param name="points">The points (at least one).</param>
        public MapRectangle(IEnumerable<Point> points)
        {
            List<Point> list = points.ToList();
            if (list.Count == 0)
                throw new ArgumentException("A rectangle needs at least one point.", "points");

            West = list.Min(p => p.X);
            East = list.Max(p => p.X);
            South = list.Min(p => p.Y);
            North = list.Max(p => p.Y);
        }

        /// <summary>
        /// The rectangle of a single point (no width, no height).
        /// </summary>
        public MapRectangle(Point point)
            : this(new[] { point })
        {
        }

        private MapRectangle(double west, double east, double south, double north)
        {
            West = west;
            East = east;
            South = south;
            North = north;
        }

        internal double West { get; private set; }
        internal double East { get; private set; }
        internal double South { get; private set; }
        internal double North { get; private set; }

        /// <summary>
        /// The rectangle with the same centre, its width and height multiplied by the factor.
        /// </summary>
        public MapRectangle Inflate(double factor)
        {
            double centreX = (West + East) / 2;
            double centreY = (South + North) / 2;
            double halfWidth = (East - West) / 2 * factor;
            double halfHeight = (North - South) / 2 * factor;
            return new MapRectangle(centreX - halfWidth, centreX + halfWidth, centreY - halfHeight, centreY + halfHeight);
        }
    }
}
