// Stand-in for the AWT-style drawing layer net.awt (no registry serves it): its points, sizes and shapes,
// with AWT's meanings (a shape holds a point on its left or top edge, not one on its right or bottom edge).
namespace net.awt
{
    public class Point
    {
        public int x;
        public int y;

        public Point(int x, int y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public class Dimension
    {
        public int width;
        public int height;

        public Dimension(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public Dimension(System.Drawing.Size size) : this(size.Width, size.Height)
        {
        }
    }

    public class Rectangle
    {
        public int x;
        public int y;
        public int width;
        public int height;

        public Rectangle(int x, int y, int width, int height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public bool Contains(Point p)
        {
            return p.x >= x && p.y >= y && p.x < x + width && p.y < y + height;
        }
    }

    public class Polygon
    {
        private readonly int[] m_xpoints;
        private readonly int[] m_ypoints;
        private readonly int m_npoints;

        public Polygon(int[] xpoints, int[] ypoints, int npoints)
        {
            // Keeps the caller's arrays and checks no count; AWT's Polygon copies them and throws
            // when npoints exceeds their length.
            m_xpoints = xpoints;
            m_ypoints = ypoints;
            m_npoints = npoints;
        }

        // even-odd rule: counts the edges that cross the horizontal ray from p to the right
        public bool Contains(Point p)
        {
            bool inside = false;
            for (int i = 0, j = m_npoints - 1; i < m_npoints; j = i++)
            {
                int x1 = m_xpoints[j], y1 = m_ypoints[j], x2 = m_xpoints[i], y2 = m_ypoints[i];
                if ((y1 <= p.y && p.y < y2) || (y2 <= p.y && p.y < y1))
                {
                    double crossX = x1 + (double)(p.y - y1) * (x2 - x1) / (y2 - y1);
                    if (p.x < crossX)
                    {
                        inside = !inside;
                    }
                }
            }
            return inside;
        }
    }
}
