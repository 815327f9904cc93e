// Stand-in for the AWT-style drawing layer net.awt (no registry serves it): AWT's drawing calls over a
// System.Drawing.Graphics, with the colour, font and stroke that AWT keeps in the graphics context.
using System.Drawing.Drawing2D;

namespace net.awt
{
    public class Graphics
    {
        internal readonly System.Drawing.Graphics m_graphics;
        private Color m_color = new Color(0, 0, 0);
        internal Font m_font = new Font("Dialog", 0, 12);

        public Graphics(System.Drawing.Graphics graphics)
        {
            m_graphics = graphics;
        }

        public void SetColor(Color color)
        {
            m_color = color;
        }

        public Color GetColor()
        {
            return m_color;
        }

        public void SetFont(Font font)
        {
            m_font = font;
        }

        public FontMetrics GetFontMetrics()
        {
            return new FontMetrics(this);
        }

        public void FillOval(int x, int y, int width, int height)
        {
            using (var brush = new System.Drawing.SolidBrush(m_color.m_color))
            {
                m_graphics.FillEllipse(brush, x, y, width, height);
            }
        }

        // y is the baseline of the text, as in AWT
        public void DrawString(string text, int x, int y)
        {
            using (var font = m_font.ToNetFont())
            using (var brush = new System.Drawing.SolidBrush(m_color.m_color))
            {
                m_graphics.DrawString(text, font, brush, x, y - GetFontMetrics().GetAscent());
            }
        }
    }

    public class Graphics2D : Graphics
    {
        private Stroke m_stroke = new BasicStroke(1f);

        public Graphics2D(System.Drawing.Graphics graphics) : base(graphics)
        {
        }

        public Stroke GetStroke()
        {
            return m_stroke;
        }

        public void SetStroke(Stroke stroke)
        {
            m_stroke = stroke;
        }

        public void DrawLine(int x1, int y1, int x2, int y2)
        {
            using (var pen = m_stroke.CreatePen(GetColor().m_color))
            {
                m_graphics.DrawLine(pen, x1, y1, x2, y2);
            }
        }

        public void Fill(Rectangle r)
        {
            using (var brush = new System.Drawing.SolidBrush(GetColor().m_color))
            {
                m_graphics.FillRectangle(brush, r.x, r.y, r.width, r.height);
            }
        }
    }

    public abstract class Stroke
    {
        internal abstract System.Drawing.Pen CreatePen(System.Drawing.Color color);
    }

    public class BasicStroke : Stroke
    {
        public const int CAP_BUTT = 0;
        public const int JOIN_ROUND = 1;
        private static readonly LineCap[] Caps = { LineCap.Flat, LineCap.Round, LineCap.Square };
        private static readonly LineJoin[] Joins = { LineJoin.Miter, LineJoin.Round, LineJoin.Bevel };
        private readonly float m_width;
        private readonly int m_cap;
        private readonly int m_join;
        private readonly float m_miterLimit;
        private readonly float[] m_dash;
        private readonly float m_dashPhase;

        /// <summary>
        /// Butt caps and round joins here; AWT's one-argument BasicStroke gives square caps and
        /// miter joins.
        /// </summary>
        public BasicStroke(float width) : this(width, CAP_BUTT, JOIN_ROUND, 10f, null, 0f)
        {
        }

        // dash lengths and phase in pixels, as in AWT
        public BasicStroke(float width, int cap, int join, float miterLimit, float[] dash, float dashPhase)
        {
            m_width = width;
            m_cap = cap;
            m_join = join;
            m_miterLimit = miterLimit;
            m_dash = dash;
            m_dashPhase = dashPhase;
        }

        internal override System.Drawing.Pen CreatePen(System.Drawing.Color color)
        {
            var pen = new System.Drawing.Pen(color, m_width);
            pen.StartCap = pen.EndCap = Caps[m_cap];
            pen.LineJoin = Joins[m_join];
            // A miter limit under 1 is raised to 1 here, where AWT's constructor throws for it
            // with JOIN_MITER.
            pen.MiterLimit = System.Math.Max(m_miterLimit, 1f);
            if (m_dash != null)
            {
                // System.Drawing counts dashes in pen widths and draws none under a pixel; an odd count repeats as AWT's does
                int count = m_dash.Length % 2 == 0 ? m_dash.Length : 2 * m_dash.Length;
                var pattern = new float[count];
                for (int i = 0; i < count; i++)
                {
                    pattern[i] = System.Math.Max(m_dash[i % m_dash.Length], 1f) / System.Math.Max(m_width, 1f);
                }
                pen.DashPattern = pattern;
                pen.DashOffset = m_dashPhase / System.Math.Max(m_width, 1f);
            }
            return pen;
        }
    }
}
