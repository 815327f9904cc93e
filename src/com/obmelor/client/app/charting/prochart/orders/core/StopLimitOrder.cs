/*
 * Adds a second, dashed limit rate line to a stop order, joined to the order marker by a
 * connector. The limit line has its own label on the opposite side from the primary label. The
 * limit elements are laid out after the stop elements. They are hit-tested only when the two lines
 * are far enough apart for a label to fit, and displayed only when, in addition, the user has
 * expanded the order. HoverOrder decides whether a later SetPrimaryRate moves the stop or the
 * limit working price, and ConfirmModify and CancelModify then write or restore both prices.
 */
using System;
using ILOG.J2CsMapping;
using ILOG.J2CsMapping.Collections.Generics;
using obmelor.client.app.charting.prochart.orders.core;
using obmelor.util;
using Utilities;
using Utilities.My.Resources;
using CollectionUtils = ILOG.J2CsMapping.Collections.Generics.Collections;
using Graphics2D = net.awt.Graphics2D;
using Point = net.awt.Point;


namespace obmelor.client.app.charting.prochart.orders.core
{
	public class StopLimitOrder : StopOrder, Connectable, Expandable
    {
        readonly RateLine m_limitRateLine;
        Point m_secondaryRateConnectionPoint;
        readonly Connector m_limitRateConnector;
        readonly RateLineLabel m_limitRateLabel;
        readonly GraphicalOrderElementGroup m_limitRateElements = new GraphicalOrderElementGroup();

        private bool _limitHover = false;
        private bool _stopHover = false;
        private double _limitPrice = 0d;

        /// <summary>
        /// The check calls the overridden GetOrderType, which returns STOP_LIMIT, so it passes
        /// here. The base StopOrder check passes for the same reason.
        /// </summary>
        public StopLimitOrder(ProchartOrderContainer orderContainer, BaseOrderType bo, double price, OrderInfo_Constants.BuySell buySell, long when) : base(orderContainer, bo, price, buySell, when)
        {
			if (GetOrderType() != OrderInfo_Constants.OrderType.STOP_LIMIT
                && GetOrderType() != OrderInfo_Constants.OrderType.TRAILING_STOP_LIMIT)
            {
				throw new RuntimeException("Execution request is not a stop limit order");
			}

			m_limitRateLine = new RateLine(GetOrderColor, GetOrderColor);
			m_limitRateLine.SetLineStyle(ProChartOrderDrawUtils.LineStyle.DASHED);

	        // The StopOrder constructor has already set the primary label's side, so the limit
	        // label takes the other side.
	        RateLineLabel.RelativeToRateLine invertedLabelPosition = GetPrimaryRateLineLabel().getOpposite(GetPrimaryRateLineLabel().GetRateLinePosition());
			m_limitRateLabel = new RateLineLabel(GetOrderColor, GetOrderColor, m_limitRateLine, invertedLabelPosition, orderContainer.backgroundColor);
			m_secondaryRateConnectionPoint = new Point(0, 0);
			m_limitRateConnector = new Connector(GetOrderColor, GetOrderColor);
	
			m_limitRateElements.Add(m_limitRateLine);
			m_limitRateElements.Add(m_limitRateConnector);
			m_limitRateElements.Add(m_limitRateLabel);
            _limitPrice = bo.LimitPrice;
        }

        public override void DoDraw(Graphics2D g)
        {
			base.DoDraw(g);

			if (m_limitRateLine.GetY() > 0) { // Somewhat of a hack since 0 is valid but can't occur with limit rate lines
                var color = g.GetColor();
				m_limitRateLine.Draw(g);
				m_limitRateConnector.Draw(g);
				g.SetColor(color);
			}
		}

        public override void DrawRateLineLabels(Graphics2D g)
        {
			base.DrawRateLineLabels(g);
			
			if (GetPrimaryRateLineLabel().IsVisible()) {
				m_limitRateLabel.SetText(GetLimitRateLabelText());
				m_limitRateLabel.Draw(g);
			}
		}


        public override bool Contains(Point p)
        {
			// Limit elements count as hits only when the lines are far enough apart, while the
			// stop elements always count.
			return (AllowExpandedView() && ContainsImpl(p)) || base.Contains(p);
		}
		
		public bool ContainsImpl(Point p){
			return m_limitRateLine.Contains(p) || m_limitRateConnector.Contains(p) || m_limitRateLabel.Contains(p);
		}

        public override bool IsRedrawRequired()
        {
			if (base.IsRedrawRequired())
            {
				return true;
			}
			
			// Also redraws when mouse-over on the limit line disagrees with the limit group's
			// highlight.
			if (m_limitRateLine.Contains(GetLastMouseLocation()) != m_limitRateElements.IsHighlighted()){
				return true;
			}
			return false;
		}

        public override void UpdateHighlights()
        {
			// The base runs first so that the primary group's highlight reflects the current mouse
			// before it is read below.
			base.UpdateHighlights();
			if (CanHighlight()) {
				// Hovering the limit elements highlights them and gives the stop elements a
				// secondary highlight.
				if (ContainsImpl(GetLastMouseLocation())) {
					m_limitRateElements.SetHighlighted(true);
					GetPrimaryRateElements().SetSecondaryHighlighted(true);
				}else {
					// Hovering the stop elements instead gives the limit elements a secondary
					// highlight, and hovering neither clears them.
					if (GetPrimaryRateElements().IsHighlighted()) {
						m_limitRateElements.SetSecondaryHighlighted(true);
					}else{
						m_limitRateElements.SetHighlighted(false);
					}
				}
			}else {
				m_limitRateElements.SetHighlighted(false);
			}
		}
		
		public override ISet<RateLineLabel> GetRateLabels(){
            ISet<RateLineLabel> retVal = base.GetRateLabels();
			CollectionUtils.Add(retVal, m_limitRateLabel);
			return retVal;
		}

		public virtual bool AllowExpandedView(){
			int primaryRateLineY = GetPrimaryRateLine().GetY();
			int limitRateLineY = m_limitRateLine.GetY();
			// Equal lines always allow the view. Otherwise the gap must exceed the label height
			// plus 2. With lines at 200 and 180 and a 14-pixel label, 20 > 16 allows it; with the
			// limit line at 190, a gap of 10 does not.
			if (primaryRateLineY == limitRateLineY) {
				return true;
			}
			return MathUtil.DifferenceMagntude(primaryRateLineY, limitRateLineY) > (m_limitRateLabel.getPreferredSize().height + RateLineLabel.DEFAULT_RATELINE_OFFSET);
		}
		
		bool m_isExpandedByUser;
        public virtual bool IsUserExpanded()
        {
			return m_isExpandedByUser;
		}
		
		public virtual void SetUserExpanded(bool expanded) {
			m_isExpandedByUser = expanded;
		}

        public virtual void ToggleUserExpanded()
        {
			m_isExpandedByUser = !m_isExpandedByUser;
		}
		
		/// <summary>
		/// Requires both room for the view and the user's expand flag.
		/// </summary>
		public virtual bool IsExpanded() {
			return AllowExpandedView() && m_isExpandedByUser;
		}

        public override void UpdateOrderCoordinates()
        {
			// The base runs first because the limit line copies the primary line's span and the
			// connector starts at the marker center.
			base.UpdateOrderCoordinates();
			UpdateLimitRateLineCoordinates();
		}
	
        protected internal void UpdateLimitRateLineCoordinates()
        {
			var t = GetTransform();
			Point p = null;
			if (GetOrderType() == OrderInfo_Constants.OrderType.TRAILING_STOP_LIMIT) {
				double rate = GetTrailingStopLimitRate();
				p = t.Point(0, rate);
			}else {
				p = t.Point(0, GetLimitRate());
			}
			// The limit point shares the marker's x, so the connector runs vertically from the
			// marker to the limit line.
			p.x = GetConnectionPoint().x;
            
			//We want flipped coordinates so we need to grab the height and subtract.
			var chartHeight = GetChartHeight(); 
			
			p.y = chartHeight - p.y; //For Flipped
			
			m_limitRateLine.CopyLinePostion(GetPrimaryRateLine());
			m_limitRateLine.SetY(p.y);
			
			m_secondaryRateConnectionPoint = p;
			m_limitRateConnector.SetPoint1(GetConnectionPoint());
			m_limitRateConnector.SetPoint2(m_secondaryRateConnectionPoint);
			m_limitRateLabel.SetX(GetLeftEdge().x + 1);
			// Limit elements show only when expanded, and this is refreshed on every layout.
			m_limitRateElements.SetVisible(IsExpanded());
		}
		
		protected internal String GetLimitRateLabelText()
        {
			return RateLineRecapHelper.GetLimitRateLineLabel(this);
		}

        internal override OrderInfo_Constants.OrderType GetOrderType()
        {
            return OrderInfo_Constants.OrderType.STOP_LIMIT;
		}

        public override String GetOrderTypeAsString()
        {
            return Resources.stoplimit;
		}
		
		internal override void SetPrimaryRate(double value) {
            // The limit flag wins. With neither flag set, for example after HoverOrder(null), the
            // call changes nothing.
            if (_limitHover)
            {
                _limitPrice = Math.Round(value, SignificantDigits);
            }
            else if (_stopHover)
            {
                _currentPrice = Math.Round(value, SignificantDigits);
            }
		}

        public override double GetPrimaryRate()
        {
			return _currentPrice;
		}

        public override double GetLimitRate()
        {
			return _limitPrice;
		}

        /// <summary>
        /// The stop line is the primary line, so the stop price lives in the inherited working
        /// price.
        /// </summary>
        public override void CancelModify()
        {
            _limitPrice = bo.LimitPrice;
            _currentPrice = bo.StopPrice;
        }

        public override void ConfirmModify()
        {
            bo.LimitPrice = _limitPrice;
            bo.StopPrice = _currentPrice;
        }

        public override bool HasPriceChanged()
        {
            return bo.LimitPrice != _limitPrice || bo.StopPrice != _currentPrice;
        }

		public override String GetPrimaryRateLineLabelText(){
			return GetBuySellAsString() + " " + Resources.trigger + " @ " + GetPrimaryRate() + " " + Resources.limit + " @ " + GetLimitRate();
		}

        public override void HoverOrder(Point p)
        {
            if (p != null)
            {
                // The limit hit is checked first, and the stop flag is recomputed only when the
                // limit elements are missed.
                _limitHover = ContainsImpl(p);
                if (!_limitHover)
                {
                    _stopHover = base.Contains(p);
                }
            }
            else
            {
                _stopHover = false;
                _limitHover = false;
            }
        }
	}
}
