// Stand-in for the AWT-style drawing layer net.awt (no registry serves it): a font by name, style and
// size in points, and its metrics in pixels on a graphics context.
namespace net.awt
{
    public class Font
    {
        private readonly string m_name;
        private readonly int m_style;
        private readonly int m_size;

        public Font(string name, int style, int size)
        {
            m_name = name;
            m_style = style;
            m_size = size;
        }

        public string GetFamily()
        {
            return m_name;
        }

        public int GetSize()
        {
            return m_size;
        }

        // AWT's PLAIN, BOLD and ITALIC have System.Drawing's values
        internal System.Drawing.Font ToNetFont()
        {
            return new System.Drawing.Font(m_name, m_size, (System.Drawing.FontStyle)m_style);
        }
    }

    public class FontMetrics
    {
        private readonly Graphics m_graphics;

        public FontMetrics(Graphics graphics)
        {
            m_graphics = graphics;
        }

        public int GetAscent()
        {
            return ToPixels(family => family.GetCellAscent(System.Drawing.FontStyle.Regular));
        }

        public int GetMaxDescent()
        {
            return ToPixels(family => family.GetCellDescent(System.Drawing.FontStyle.Regular));
        }

        private int ToPixels(System.Func<System.Drawing.FontFamily, int> designUnits)
        {
            // Reads the graphics' font on each call, so metrics follow a later SetFont; AWT's keep
            // their own font.
            using (var font = m_graphics.m_font.ToNetFont())
            {
                float pixels = font.SizeInPoints * m_graphics.m_graphics.DpiY / 72f;
                return (int)System.Math.Round(pixels * designUnits(font.FontFamily) / font.FontFamily.GetEmHeight(font.Style));
            }
        }
    }

    public class Cursor
    {
        internal readonly System.Windows.Forms.Cursor m_cursor;

        public Cursor(System.Windows.Forms.Cursor cursor, int type)
        {
            m_cursor = cursor;
        }
    }
}
