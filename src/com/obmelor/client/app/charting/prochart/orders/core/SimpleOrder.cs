/*
 * Shows a single-price order on the chart as a marker, a horizontal rate line and a text label,
 * grouped so they highlight together. UpdateOrderCoordinates turns the price into screen
 * positions. DoDraw paints the marker and line, and DrawRateLineLabels paints the label; both
 * clear the dirty flag that a click sets. While the user edits, SetPrimaryRate changes only a
 * working price. ConfirmModify then writes it to the order's limit price, and CancelModify resets
 * it from that price.
 */
using System;
using ILOG.J2CsMapping.Collections.Generics;
using obmelor.client.app.charting.prochart.orders.core;
using obmelor.share.io;
using obmelor.util;
using Utilities;
using Utilities.My.Resources;
using Color = net.awt.Color;
using Dimension = net.awt.Dimension;
using Font = net.awt.Font;
using Graphics2D = net.awt.Graphics2D;
using Point = net.awt.Point;

namespace obmelor.client.app.charting.prochart.orders.core
{
	public class SimpleOrder:AbstractOrder, Connectable
	{
        public const bool STICKY_HIGHLIGHTING_ENABLED = false;
        readonly RateLine m_primaryRateLine;
        readonly OrderMarker m_orderMarker;
        readonly RateLineLabel m_rateLabel;
        readonly GraphicalOrderElementGroup m_primaryRateElements;
        bool m_isDirty;
        protected double _currentPrice = 0d;

		readonly int m_rightEdgeOffSet = int.MinValue;

        /// <summary>
        /// The working price starts from the order's limit price. Buy labels sit below the line and
        /// sell labels above it.
        /// </summary>
        public SimpleOrder(ProchartOrderContainer orderContainer, BaseOrderType bo, double price, OrderInfo_Constants.BuySell buySell, long when) : base(orderContainer, bo, price, buySell, when)
        {
			m_primaryRateLine = new RateLine(GetOrderColor, GetOrderColor);
			m_orderMarker = new OrderMarker(GetOrderColor, GetOrderColor);
			var labelPosition = GetBuySell() == OrderInfo_Constants.BuySell.BUY ? RateLineLabel.RelativeToRateLine.BELOW : RateLineLabel.RelativeToRateLine.ABOVE;
			m_rateLabel = new RateLineLabel(GetOrderColor, GetOrderColor, GetPrimaryRateLine(), labelPosition, orderContainer.backgroundColor);
			m_primaryRateElements = new GraphicalOrderElementGroup();
			m_primaryRateElements.Add(m_primaryRateLine);
			m_primaryRateElements.Add(m_orderMarker);
			m_primaryRateElements.Add(m_rateLabel);
            _currentPrice = bo.LimitPrice;
		}

		/// <summary>
		/// A redraw is needed when the order is dirty, or when the mouse-over state differs from
		/// the focus recorded by the last DoDraw.
		/// </summary>
		public override bool IsRedrawRequired(){
			if (IsDirty()) {
				return true;
			}
			
			bool containsMouse = Contains(GetLastMouseLocation());
			if (containsMouse != HasFocus()) {
				return true;
			}
			return false;
		}

        public override void UpdateHighlights()
        {
			if (CanHighlight()) {
				if (ContainsImpl(GetLastMouseLocation())) {
					m_primaryRateElements.SetHighlighted(true);
				}else{
					m_primaryRateElements.SetHighlighted(false);
				}
			}else{
				m_primaryRateElements.SetHighlighted(false);
			}
		}

        public override bool Contains(Point p)
        {
			return ContainsImpl(p);
		}

        private bool ContainsImpl(Point p){
			return m_primaryRateLine.Contains(p) || m_orderMarker.Contains(p) || m_rateLabel.Contains(p);
		}
		
		public virtual Point GetConnectionPoint(){
			return m_orderMarker.GetCenter();
		}

        public override void DoDraw(Graphics2D g)
        {
			var color = g.GetColor();

			// Stores mouse-over as focus so that IsRedrawRequired can detect the mouse entering or
			// leaving.
			SetHasFocus(ContainsImpl(GetLastMouseLocation()));
			
			m_orderMarker.Draw(g);
			m_primaryRateLine.Draw(g);

			// Restores the caller's color, which the element draws may have changed.
			g.SetColor(color);
			SetDirty(false);
		}
		
		/// <summary>
		/// This text uses the raw working rate, while the label drawn on the chart uses
		/// GetRateLabelText instead.
		/// </summary>
		public override String GetPrimaryRateLineLabelText(){
			return GetBuySellAsString() + " " + GetOrderTypeAsString() + " @" + GetPrimaryRate();
		}

		public override RateLine GetPrimaryRateLine(){
			return m_primaryRateLine;
		}

		public override void DrawRateLineLabels(Graphics2D g){
			m_rateLabel.SetText(GetRateLabelText());
			m_rateLabel.Draw(g);
			SetDirty(false);
		}

        public override void UpdateOrderCoordinates()
        {
			var t = GetTransform();
			double price = GetPrimaryRate();
			Point primaryRatePoint = t.Point(0, price);
			
			//We want flipped coordinates so we need to grab the height and subtract.
			var chartHeight = GetChartHeight();
			
			int orderMarkerPointX = primaryRatePoint.x;
			// int.MinValue means no offset is set. Otherwise the marker sits that many pixels left
			// of the right edge instead of at the transformed x.
			if(GetOrderMarkerRightEdgeOffset() != int.MinValue){
				//Working from the RHS, draw leftwards!
				orderMarkerPointX = GetRightEdge().x - GetOrderMarkerRightEdgeOffset();
			}
			// Flips y: with a chart height of 400 and a transformed y of 150, the marker and line
			// sit at 250.
			int orderMarkerPointY = chartHeight - primaryRatePoint.y;
			Point orderMarkerPoint = new Point(orderMarkerPointX, orderMarkerPointY);
			
			m_orderMarker.SetCenter(orderMarkerPoint);
			m_primaryRateLine.SetFromX(GetLeftEdge().x);
			m_primaryRateLine.SetToX(GetRightEdge().x);
			m_primaryRateLine.SetY(orderMarkerPointY);
			m_primaryRateLine.SetLineStyle(ProChartOrderDrawUtils.LineStyle.SOLID);
			
			// The label starts one pixel right of the left edge, where the line also begins.
			m_rateLabel.SetX(GetLeftEdge().x + 1);
		}
		

        /// <summary>
        /// Marks the order dirty so the next IsRedrawRequired returns true.
        /// </summary>
        public override void HandleClick(net.awt.events.MouseEvent e)
        {
			SetDirty(true);
		}
		
		public override ISet<RateLineLabel> GetRateLabels(){
			// A new set is built on each call, so subclasses can add their own labels to it.
			ISet<RateLineLabel> retVal = new HashedSet<RateLineLabel>();
			retVal.Add(m_rateLabel);
			return retVal;
		}
	
		public String GetRateLabelText(){
			return RateLineRecapHelper.GetPrimaryRateLineLabel(this, IsAlgorithm());
		}

        public override RateLineLabel GetPrimaryRateLineLabel(){
			return m_rateLabel;
		}
		
		public bool IsDirty(){
			return m_isDirty;
		}
		
		public void SetDirty(bool isDirty){
			m_isDirty = isDirty;
		}
		
		public GraphicalOrderElementGroup GetPrimaryRateElements(){
			return m_primaryRateElements;
		}

        internal override OrderInfo_Constants.OrderType GetOrderType()
        {
            return OrderInfo_Constants.OrderType.LIMIT;
		}

        public override String GetOrderTypeAsString(){
            return Resources.limit;
		}

        public override double GetPrimaryRate()
        {
			return _currentPrice;
		}
		
		internal override void SetPrimaryRate(double value) {
			// Rounds to SignificantDigits decimals using Math.Round's default round-half-to-even
			// rule. With 4 digits, 1.234567 becomes 1.2346.
			_currentPrice = Math.Round(value, SignificantDigits);
		}

        public override void CancelModify()
        {
            _currentPrice = bo.LimitPrice;
        }

        public override void ConfirmModify()
        {
            bo.LimitPrice = _currentPrice;
        }

        public override bool HasPriceChanged()
        {
            return (bo.LimitPrice != _currentPrice);
        }
	}
}
