/*
 * Base class for an order shown on a chart. It holds the side, a base order object and a line
 * color chosen at construction from the container's buy or sell color. It passes geometry
 * questions (transform, left and right edges, chart height, last mouse location) and the single
 * highlighted-order slot to its ProchartOrderContainer. Subclasses supply drawing, hit-testing,
 * rate lines and labels, and confirming or cancelling a modify. SetYVal turns a mouse position
 * into a rate through SetPrimaryRate. Many detail getters return fixed values (MaxValue, MinValue,
 * null, empty string) whatever the order.
 */
namespace obmelor.client.app.charting.prochart.orders.core
{
	public abstract class AbstractOrder
	{
		/// <summary>
		/// Only stored and returned through the getter and setter; nothing in this class uses it
		/// for drawing.
		/// </summary>
		private int m_orderMarkerRightEdgeOffset;
		public abstract bool Contains(net.awt.Point p);
		public abstract void DoDraw(net.awt.Graphics2D g);
		public abstract void UpdateOrderCoordinates();
		public abstract void DrawRateLineLabels(net.awt.Graphics2D g);
		private bool m_hasFocus;
		public abstract void UpdateHighlights();
		private double _price;
		private double _limitRate;
		private obmelor.client.app.charting.prochart.orders.core.OrderInfo_Constants.BuySell _buySell;
		public abstract ILOG.J2CsMapping.Collections.Generics.ISet<obmelor.client.app.charting.prochart.orders.core.RateLineLabel> GetRateLabels();
		public abstract obmelor.client.app.charting.prochart.orders.core.RateLine GetPrimaryRateLine();
		public abstract obmelor.client.app.charting.prochart.orders.core.RateLineLabel GetPrimaryRateLineLabel();
		/// <summary>Give a hook to do order specific handling of mouse clicks.</summary>
		/// <remarks>Give a hook to do order specific handling of mouse clicks.</remarks>
		public abstract void HandleClick(net.awt.events.MouseEvent e);
		public abstract bool IsRedrawRequired();
		public abstract string GetPrimaryRateLineLabelText();
		public enum RateLabelPosition
		{
			ABOVE,
			BELOW
		}

		/// <summary>Cancel any previous OrderModify action.</summary>
		/// <remarks>Cancel any previous OrderModify action.</remarks>
		public abstract void CancelModify();
		public abstract void ConfirmModify();
		internal abstract obmelor.client.app.charting.prochart.orders.core.OrderInfo_Constants.OrderType GetOrderType();
		public abstract string GetOrderTypeAsString();
		public abstract double GetPrimaryRate();
		internal abstract void SetPrimaryRate(double value);
		public abstract bool HasPriceChanged();
		private readonly obmelor.client.app.charting.prochart.orders.core.ProchartOrderContainer m_orderContainer;
		private net.awt.Color _orderColor;
		private Utilities.BaseOrderType _bo;
		/// <summary>
		/// orderContainer is dereferenced straight away, so it must not be null. Any side other
		/// than BUY gets the sell color.
		/// </summary>
		public AbstractOrder(obmelor.client.app.charting.prochart.orders.core.ProchartOrderContainer orderContainer, Utilities.BaseOrderType bo, double price, obmelor.client.app.charting.prochart.orders.core.OrderInfo_Constants.BuySell buySell, long when)
		{
			if (buySell == obmelor.client.app.charting.prochart.orders.core.OrderInfo_Constants.BuySell.BUY)
			{
				_orderColor = orderContainer.primaryBuyRateLineColor;
			}
			else
			{
				_orderColor = orderContainer.primarySellRateLineColor;
			}
			m_orderContainer = orderContainer;
			_price = price;
			_buySell = buySell;
			_bo = bo;
		}
		public virtual bool IsAlgorithm()
		{
			return false;
		}
		public obmelor.client.app.charting.prochart.orders.core.ProchartOrderContainer GetOrderContainer()
		{
			return m_orderContainer;
		}
		public net.awt.Point GetLastMouseLocation()
		{
			return GetOrderContainer().GetLastMouseLocation();
		}
		public int GetOrderMarkerRightEdgeOffset()
		{
			return m_orderMarkerRightEdgeOffset;
		}
		public void SetOrderMarkerRightEdgeOffset(int rightEdgeOffSet)
		{
			m_orderMarkerRightEdgeOffset = rightEdgeOffSet;
		}
		public bool HasFocus()
		{
			return m_hasFocus;
		}
		protected internal void SetHasFocus(bool hasFocus)
		{
			m_hasFocus = hasFocus;
		}
		public com.ve.prochart.chart.GeometryTransform GetTransform()
		{
			return GetOrderContainer().GetTransform();
		}
		protected internal net.awt.Point GetRightEdge()
		{
			return GetOrderContainer().CalculateRightEdge();
		}
		protected internal net.awt.Point GetLeftEdge()
		{
			return GetOrderContainer().CalculateLeftEdge();
		}
		public int GetChartHeight()
		{
			return GetOrderContainer().GetChartHeight();
		}
		protected internal obmelor.client.app.charting.prochart.orders.core.AbstractOrder GetHighlightedOrder()
		{
			return GetOrderContainer().GetHighlightedOrder();
		}
		protected internal void SetHighlightedOrder(obmelor.client.app.charting.prochart.orders.core.AbstractOrder order)
		{
			GetOrderContainer().SetHighlightedOrder(order);
		}
		/// <summary>
		/// maxY - mouseVal.y flips the screen y, which grows downward, before it goes to the
		/// transform. For example, maxY 400 and a mouse y of 100 pass 300 to YValue. With no
		/// transform yet, the rate is left unchanged.
		/// </summary>
		internal void SetYVal(int maxY, net.awt.Point mouseVal)
		{
			com.ve.prochart.chart.GeometryTransform trans = GetTransform();
			if (trans == null)
			{
				return;
			}
			SetPrimaryRate(trans.YValue(maxY - mouseVal.y));
		}
		/// <summary>
		/// True when no order holds the container's highlight or this order already holds it, which
		/// keeps the highlight on at most one order at a time.
		/// </summary>
		protected internal bool CanHighlight()
		{
			return GetHighlightedOrder() == null || GetHighlightedOrder() == this;
		}
		/// <summary>
		/// Only LIMIT, STOP_LOSS and STOP_LIMIT have localized names. Any other type, for example
		/// MARKET, throws System.Exception, so callers must not pass other types.
		/// </summary>
		internal string GetOrderTypeAsString(obmelor.client.app.charting.prochart.orders.core.OrderInfo_Constants.OrderType orderType)
		{
			switch (orderType)
			{
				case obmelor.client.app.charting.prochart.orders.core.OrderInfo_Constants.OrderType.LIMIT:
				{
					return Utilities.My.Resources.Resources.limit;
				}

				case obmelor.client.app.charting.prochart.orders.core.OrderInfo_Constants.OrderType.STOP_LOSS:
				{
					return Utilities.My.Resources.Resources.stoploss;
				}

				case obmelor.client.app.charting.prochart.orders.core.OrderInfo_Constants.OrderType.STOP_LIMIT:
				{
					return Utilities.My.Resources.Resources.stoplimit;
				}

				default:
				{
					throw new System.Exception("order type doesn't exist");
				}

			}
		}
		/// <summary>
		/// Always BID, whatever the side or type of the order.
		/// </summary>
		internal obmelor.client.app.charting.prochart.orders.core.OrderInfo_Constants.PriceSide GetPriceSide()
		{
			return obmelor.client.app.charting.prochart.orders.core.OrderInfo_Constants.PriceSide.BID;
		}
		internal string GetPriceSideAsString()
		{
			return string.Empty;
		}
		internal obmelor.client.app.charting.prochart.orders.core.OrderInfo_Constants.BuySell GetBuySell()
		{
			return _buySell;
		}
		/// <summary>
		/// Any value other than BUY gives the sell text.
		/// </summary>
		internal string GetBuySellAsString()
		{
			if (_buySell == obmelor.client.app.charting.prochart.orders.core.OrderInfo_Constants.BuySell.BUY)
			{
				return Utilities.My.Resources.Resources.buy;
			}
			return Utilities.My.Resources.Resources.sell;
		}
		/// <summary>
		/// This and the other amount, trigger, slippage and trailing getters below return fixed
		/// values such as long.MaxValue, double.MaxValue, null or an empty string, unless a
		/// subclass hides them.
		/// </summary>
		internal long GetAmountFilled()
		{
			return long.MaxValue;
		}
		internal string GetAmountFilledAsString()
		{
			return string.Empty;
		}
		internal long GetSpecifiedAmount()
		{
			return long.MaxValue;
		}
		internal string GetSpecifiedAmountAsString()
		{
			return string.Empty;
		}
		internal string GetPrimaryRateAsString()
		{
			// Uses the default ToString, so the output follows the current culture and ignores
			// SignificantDigits.
			return GetPrimaryRate().ToString();
		}
		/// <summary>
		/// Subclasses may override this; the base value double.MinValue is what
		/// GetLimitRateAsString formats otherwise.
		/// </summary>
		public virtual double GetLimitRate()
		{
			return double.MinValue;
		}
		internal string GetLimitRateAsString()
		{
			return GetLimitRate().ToString();
		}
		internal double GetTriggerRate()
		{
			return double.MaxValue;
		}
		internal int? GetMaxSlippage()
		{
			return null;
		}
		internal double GetTrailByRate()
		{
			return double.MaxValue;
		}
		internal int? GetTrailByPips()
		{
			return null;
		}
		protected double GetTrailingStopLimitRate()
		{
			return double.MaxValue;
		}
		internal string GetTrailingStopLimitRateAsString()
		{
			return string.Empty;
		}
		internal string GetPipsSuffix()
		{
			return string.Empty;
		}
		private int _significantDigits;
		public Utilities.BaseOrderType bo
		{
			get
			{
				return _bo;
			}
		}
		/// <summary>
		/// Stored for callers; no method in this class reads it.
		/// </summary>
		public int SignificantDigits
		{
			get
			{
				return _significantDigits;
			}
			set
			{
				_significantDigits = value;
			}
		}
		/// <summary>
		/// Fixed at construction and has no setter, so changing the container colors later does not
		/// recolor an existing order.
		/// </summary>
		public net.awt.Color GetOrderColor
		{
			get
			{
				return _orderColor;
			}
		}
		/// <summary>
		/// Does nothing by default; subclasses override it to react to the mouse hovering at p.
		/// </summary>
		public virtual void HoverOrder(net.awt.Point p)
		{
		}
	}
}
