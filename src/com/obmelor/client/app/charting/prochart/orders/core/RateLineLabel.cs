/*
 * Draws a text label tied to a rate line, placed above or below it at the label's own x position.
 * The vertical position is computed from the line's current Y at each call, so when the line
 * moves, the label follows without being updated. The text size is measured with the WinForms
 * TextRenderer and cached per text. That size sets both the hit box and the half-transparent
 * background drawn under the text, while the text itself is placed using the live font metrics of
 * the graphics context.
 */
using System;
using obmelor.client.app.charting.prochart.orders.core;
using net.awt;

namespace obmelor.client.app.charting.prochart.orders.core
{
	public class RateLineLabel : AbstractGraphicalOrderElement
	{
		public enum RelativeToRateLine
		{
			ABOVE,
			BELOW
		}

		public const int DEFAULT_RATELINE_OFFSET = 2;
		
		private String m_text = "";
        private Font m_font = new Font("Arial", 0, 10);// Current font set to default
		private RelativeToRateLine m_positionRelativeToRateLine;
		private int m_x;
		private RateLine m_rateLine;
		private static FontMetrics m_fontMetrics = new FontMetrics(null);
		
		/// <summary>
		/// Any value other than ABOVE, including BELOW, maps to ABOVE.
		/// </summary>
		public RelativeToRateLine getOpposite(RelativeToRateLine val) {
	    	switch(val){
	    	case RelativeToRateLine.ABOVE:
	    		return RelativeToRateLine.BELOW;
	    	case RelativeToRateLine.BELOW:
	    	default:
	    		return RelativeToRateLine.ABOVE;
	    	}
	    }
		
		public RateLineLabel(Color defaultColor, Color highlightcolor, RateLine line, RelativeToRateLine relativeToRateLine, Color backgroundColor) : this(defaultColor, highlightcolor, highlightcolor, line, relativeToRateLine, backgroundColor)
        {
		}

        String lastText = "";
        Dimension preferredSize = new Dimension(0, 0);
		/// <summary>
		/// The label starts at the rate line's start x, and the orders later move it with SetX.
		/// </summary>
		public RateLineLabel(Color defaultColor, Color highlightColor, Color secondaryHighlightColor, RateLine line, RelativeToRateLine relativeToRateLine, Color backgroundColor) : base(defaultColor, highlightColor, secondaryHighlightColor)
        {
			m_rateLine = line;
			m_positionRelativeToRateLine = relativeToRateLine;
			m_x = line.GetFromX();
			SetBackgroundColor(backgroundColor);
		}

		public override bool ContainsImpl(Point p)
		{
			return GetBoundingRectangle().Contains(p);
		}

        public override void DrawImpl(Graphics2D g)
        {
			// Drawing goes ahead when either flag is set, so a highlighted label still shows while
			// hidden.
			if (!IsVisible() && !IsHighlighted())
            {
				return;
			}

			// Make background a bit transparent so the rateline is visible
			Color secondaryBackgroundColor = new Color(GetBackgroundColor().GetRed(), GetBackgroundColor().GetGreen(), GetBackgroundColor().GetBlue(), 127);
			g.SetColor(secondaryBackgroundColor);
			g.Fill(GetBoundingRectangle());

			g.SetFont(m_font);
			g.SetColor(GetColor());
			g.DrawString(m_text, m_x, (int)DetermineTextYPosition(g));
		}

        /// <summary>
        /// Returns the text baseline. Above the line it is line Y minus (max descent + 2), so
        /// descenders clear the line. Below the line it is line Y plus (ascent + 2). With line Y
        /// 100 and ascent 9, a label below has its baseline at 111.
        /// </summary>
        private float DetermineTextYPosition(Graphics2D g){
			var metrics = g.GetFontMetrics();
			var metricHeight = IsAbove() ? metrics.GetMaxDescent() : metrics.GetAscent();
			return m_rateLine.GetY() + GetAboveBelowMultiplier() * (metricHeight + DEFAULT_RATELINE_OFFSET);
		}

		public override bool IsVisible(){
			return base.IsVisible() || IsPrimaryHighlighted();
		}
		
		/// <summary>
		/// With line Y 100 and text height 14, a box above the line runs from y 84 to 98, and a box
		/// below the line starts at y 102.
		/// </summary>
		public Rectangle GetBoundingRectangle(){
			Dimension txtSize = getPreferredSize();
			int metricHeight = IsAbove() ? txtSize.height : 0;
			int y = m_rateLine.GetY() + GetAboveBelowMultiplier() * (metricHeight + DEFAULT_RATELINE_OFFSET);
			return new Rectangle(m_x, y, txtSize.width, txtSize.height);
		}
		
		private int GetAboveBelowMultiplier(){
			switch(m_positionRelativeToRateLine){
				case RelativeToRateLine.ABOVE:
					return -1;
				case RelativeToRateLine.BELOW:
				default:
					return 1;
			}
		}
		
		public bool IsAbove(){
			return m_positionRelativeToRateLine == RelativeToRateLine.ABOVE;
		}

        /// <summary>
        /// Text is measured only when it differs from the last measured text. Both start empty, so
        /// empty text returns 0 by 0 without measuring.
        /// </summary>
        public Dimension getPreferredSize()
        {
            if (!lastText.Equals(GetText()))
            {
                var font = new System.Drawing.Font(m_font.GetFamily(),m_font.GetSize());
                lastText = GetText();
                preferredSize = new Dimension(System.Windows.Forms.TextRenderer.MeasureText(GetText(), font));
                font.Dispose();
            }
            return preferredSize;
		}

        public String GetText()
        {
			return m_text;
		}

        public void SetText(String text)
        {
			m_text = text;
		}

        public Font GetFont()
        {
			return m_font;
		}

        public void SetFont(Font font)
        {
			m_font = font;
		}

        public int GetX()
        {
			return m_x;
		}

        public void SetX(int x)
        {
			m_x = x;
		}

        public RateLine GetRateLine()
        {
			return m_rateLine;
		}

        public RelativeToRateLine GetRateLinePosition()
        {
			return m_positionRelativeToRateLine;
		}

        public void SetRateLinePosition(RelativeToRateLine relativeToRateLine)
        {
			m_positionRelativeToRateLine = relativeToRateLine;
		}
	}
}
