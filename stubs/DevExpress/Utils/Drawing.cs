// Stand-in for DevExpress.Utils.Drawing (DevExpress' painting helpers): a graphics cache over a GDI+ Graphics, and painters
// that draw an element's information through it.
using System.Drawing;

namespace DevExpress.Utils.Drawing
{
    /// <summary>The surface being painted on.</summary>
    public class GraphicsCache
    {
        public GraphicsCache(Graphics graphics)
        {
            Graphics = graphics;
        }

        public Graphics Graphics { get; private set; }
    }

    /// <summary>What a painter draws: its bounds.</summary>
    public class ObjectInfoArgs
    {
        public Rectangle Bounds { get; set; }
    }

    /// <summary>Draws one kind of element.</summary>
    public abstract class ObjectPainter
    {
        /// <summary>Draws the element with this painter.</summary>
        public static void DrawObject(GraphicsCache cache, ObjectPainter painter, ObjectInfoArgs e)
        {
            painter.Draw(cache, e);
        }

        protected abstract void Draw(GraphicsCache cache, ObjectInfoArgs e);
    }
}
