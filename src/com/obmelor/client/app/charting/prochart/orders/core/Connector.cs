/*
 * A dotted line between two points that hit-tests against that line, using the width tolerance of
 * LINE_STYLE. Connect reads the connection point of two Connectable objects and stores them as the
 * ends. Drawing uses the inherited GetColor, so a highlight recolors the line.
 */
namespace obmelor.client.app.charting.prochart.orders.core
{
	public class Connector : obmelor.client.app.charting.prochart.orders.core.AbstractGraphicalOrderElement
	{
		private net.awt.Point m_p1;
		private net.awt.Point m_p2;
		public static readonly obmelor.client.app.charting.prochart.orders.core.ProChartOrderDrawUtils.LineStyle LINE_STYLE = obmelor.client.app.charting.prochart.orders.core.ProChartOrderDrawUtils.LineStyle.DOTTED;
		public Connector(net.awt.Color defaultColor, net.awt.Color highlightColor) : base(defaultColor, highlightColor, highlightColor)
		{
			// Both ends start at the origin, so drawing before Connect or the setters gives a
			// zero-length line at (0,0).
			m_p1 = new net.awt.Point(0, 0);
			m_p2 = new net.awt.Point(0, 0);
		}
		public Connector(net.awt.Color defaultColor, net.awt.Color highlightColor, net.awt.Color secondaryHighlightColor) : base(defaultColor, highlightColor, secondaryHighlightColor)
		{
			m_p1 = new net.awt.Point(0, 0);
			m_p2 = new net.awt.Point(0, 0);
		}
		public override bool ContainsImpl(net.awt.Point p)
		{
			return obmelor.client.app.charting.prochart.orders.core.ProChartOrderDrawUtils.IsPointOnLine(m_p1, m_p2, p, obmelor.client.app.charting.prochart.orders.core.ProChartOrderDrawUtils.getWidth(LINE_STYLE));
		}
		public override void DrawImpl(net.awt.Graphics2D g)
		{
			g.SetColor(GetColor());
			// A one-element dash array uses the same length for dashes and gaps. With a 3-pixel
			// butt-capped stroke this gives the dotted look.
			float[] dotted = new float[] { 0.25f };
			obmelor.client.app.charting.prochart.orders.core.ProChartOrderDrawUtils.DrawLine(m_p1, m_p2, new net.awt.BasicStroke(3.0f, net.awt.BasicStroke.CAP_BUTT, net.awt.BasicStroke.JOIN_ROUND, 0, dotted, 0), g);
		}
		public void SetPoint1(net.awt.Point p)
		{
			m_p1 = p;
		}
		public void SetPoint2(net.awt.Point p)
		{
			m_p2 = p;
		}
		/// <summary>
		/// Reads each end's connection point once. The line stays at the stored points until
		/// Connect or a setter runs again.
		/// </summary>
		public void Connect(obmelor.client.app.charting.prochart.orders.core.Connectable cp1, obmelor.client.app.charting.prochart.orders.core.Connectable cp2)
		{
			SetPoint1(cp1.GetConnectionPoint());
			SetPoint2(cp2.GetConnectionPoint());
		}
	}
}
