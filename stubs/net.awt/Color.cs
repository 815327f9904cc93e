// Stand-in for the AWT-style drawing layer net.awt (no registry serves it): an RGB colour with an optional alpha.
namespace net.awt
{
    public class Color
    {
        internal readonly System.Drawing.Color m_color;

        public Color(int r, int g, int b) : this(r, g, b, 255)
        {
        }

        public Color(int r, int g, int b, int a)
        {
            m_color = System.Drawing.Color.FromArgb(a, r, g, b);
        }

        public int GetRed()
        {
            return m_color.R;
        }

        public int GetGreen()
        {
            return m_color.G;
        }

        public int GetBlue()
        {
            return m_color.B;
        }
    }
}
