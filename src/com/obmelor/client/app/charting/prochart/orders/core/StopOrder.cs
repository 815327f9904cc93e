/*
 * Reuses the single-price order for stop orders. The working price comes from the order's stop
 * price, and ConfirmModify and CancelModify write and restore that stop price. The constructor
 * rejects any order type that is not a stop kind.
 */
using System;
using ILOG.J2CsMapping;
using Utilities;
using Utilities.My.Resources;
using obmelor.client.app.charting.prochart.orders.core;
using Point = net.awt.Point;

namespace obmelor.client.app.charting.prochart.orders.core
{
	public class StopOrder : SimpleOrder
	{
        public StopOrder(ProchartOrderContainer orderContainer, BaseOrderType bo, double price, OrderInfo_Constants.BuySell buySell, long when) : base(orderContainer, bo, price, buySell, when)
        {
			// GetOrderType is virtual, so a subclass's override decides the outcome of this check.
			if (GetOrderType() != OrderInfo_Constants.OrderType.STOP_LOSS
                && GetOrderType() != OrderInfo_Constants.OrderType.STOP_LIMIT
                && GetOrderType() != OrderInfo_Constants.OrderType.TRAILING_STOP_LOSS
                && GetOrderType() != OrderInfo_Constants.OrderType.TRAILING_STOP_LIMIT)
            {
				throw new RuntimeException("Execution request is not a stop order");
			}
			// Reverses the SimpleOrder placement: buy labels go above the line and sell labels
			// below it.
			GetPrimaryRateLineLabel().SetRateLinePosition(GetBuySell() == OrderInfo_Constants.BuySell.BUY ? RateLineLabel.RelativeToRateLine.ABOVE : RateLineLabel.RelativeToRateLine.BELOW);
            // Replaces the limit price that the SimpleOrder constructor loaded.
            _currentPrice = bo.StopPrice;
		}

        internal override OrderInfo_Constants.OrderType GetOrderType()
        {
            return OrderInfo_Constants.OrderType.STOP_LOSS;
		}

        public override bool Contains(Point p)
        {
			return base.Contains(p);
		}

        public override String GetOrderTypeAsString()
        {
            return Resources.stoporder;
        }

        public override void CancelModify()
        {
            _currentPrice = bo.StopPrice;
        }

        public override void ConfirmModify()
        {
            bo.StopPrice = _currentPrice;
        }
	}
}
