namespace obmelor.client.app.charting.prochart.orders.core
{
	/// <summary>
	/// A filled dot of fixed diameter at its centre. A null centre means it is never drawn and
	/// never hit.
	/// </summary>
	public class OrderMarker : obmelor.client.app.charting.prochart.orders.core.AbstractGraphicalOrderElement
	{
		/// <summary>
		/// Pixel diameter used for both drawing and hit-testing, so the clickable area always
		/// matches the dot.
		/// </summary>
		public const int DIAMETER = 8;
		private net.awt.Point m_center = null;
		public OrderMarker(net.awt.Color defaultColor, net.awt.Color highlightColor) : base(defaultColor, highlightColor)
		{
		}
		public OrderMarker(net.awt.Color defaultColor, net.awt.Color highlightColor, net.awt.Color secondaryHighlightColor) : base(defaultColor, highlightColor, secondaryHighlightColor)
		{
		}
		public override bool ContainsImpl(net.awt.Point p)
		{
			// The null check comes first, so the circle test never receives a null centre.
			return GetCenter() != null && obmelor.client.app.charting.prochart.orders.core.ProChartOrderDrawUtils.IsPointWithinCircle(m_center, DIAMETER, p);
		}
		public override void DrawImpl(net.awt.Graphics2D g)
		{
			if (GetCenter() != null)
			{
				g.SetColor(GetColor());
				obmelor.client.app.charting.prochart.orders.core.ProChartOrderDrawUtils.DrawDot(m_center.x, m_center.y, DIAMETER, g);
			}
		}
		/// <summary>Get the coordinates of the center of this marker in the gui coordinate system.Note that
		/// gui coordinate system in prochart charts is typically flipped along the Y axis.
		/// </summary>
		public net.awt.Point GetCenter()
		{
			return m_center;
		}
		/// <param name="center">The coordinates of the center of this OrderMarker</param>
		public void SetCenter(net.awt.Point center)
		{
			m_center = center;
		}
	}
}
