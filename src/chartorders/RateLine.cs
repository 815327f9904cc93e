/*
 * A horizontal line element for an order's rate. Both ends share one Y, which SetY sets, while the
 * X ends are set separately. Drawing uses the stroke for m_lineStyle, and hit-testing uses a
 * rectangle twice that style's width.
 */
using net.awt;

namespace obmelor.client.app.charting.prochart.orders.core
{
    public class RateLine : AbstractGraphicalOrderElement
    {
        public const int CONTAINS_LENIENCY_FACTOR = 2;
        private Point m_connectionPoint;
        /// <summary>
        /// Stays SOLID, the enum's zero value, until SetLineStyle is called.
        /// </summary>
        private ProChartOrderDrawUtils.LineStyle m_lineStyle;
        private Point m_from;
        private Point m_to;

        /// <summary>
        /// Uses the highlight color as the secondary highlight color as well.
        /// </summary>
        public RateLine(Color defaultColor, Color highlightColor)
            : this(defaultColor, highlightColor, highlightColor)
        {
        }

        public RateLine(Color defaultColor, Color highlightColor, Color secondaryHighlightColor)
            : base(defaultColor, highlightColor, secondaryHighlightColor)
        {
            m_from = new Point(0, 0);
            m_to = new Point(0, 0);
            m_connectionPoint = new Point(0, 0);
        }

        public override bool ContainsImpl(Point p)
        {
            // Example: a solid line at y = 100 from x 0 to 200 gets width 2, so the hit rectangle
            // spans y 99 to 101. A dotted line gets width 4 and spans y 98 to 102.
            return ProChartOrderDrawUtils.IsPointOnLine(m_from, m_to, p, ProChartOrderDrawUtils.getWidth(m_lineStyle) * CONTAINS_LENIENCY_FACTOR);
        }

        public override void DrawImpl(Graphics2D g)
        {
            g.SetColor(GetColor());
            ProChartOrderDrawUtils.DrawLine(m_from, m_to, ProChartOrderDrawUtils.getStroke(m_lineStyle), g);
        }

        public void SetY(int y)
        {
            m_from.y = y;
            m_to.y = y;
        }

        /// <summary>
        /// Reads the start point's Y, which equals the end point's Y as long as only SetY changes
        /// it.
        /// </summary>
        public int GetY()
        {
            return m_from.y;
        }

        public void CopyLinePostion(RateLine line)
        {
            SetY(line.GetY());
            SetFromX(line.GetFromX());
            SetToX(line.GetToX());
        }

        public void SetLineStyle(ProChartOrderDrawUtils.LineStyle style)
        {
            this.m_lineStyle = style;
        }

        public int GetFromX()
        {
            return m_from.x;
        }

        public void SetFromX(int fromX)
        {
            m_from.x = fromX;
        }

        public int GetToX()
        {
            return m_to.x;
        }

        public void SetToX(int toX)
        {
            m_to.x = toX;
        }
    }
}
