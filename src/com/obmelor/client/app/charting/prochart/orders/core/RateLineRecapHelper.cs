/*
 * Builds the text shown on an order's rate lines from the order's data. The primary label gives
 * the order type, or Algo, followed by the rate and the filled and specified amounts. The limit
 * label is built only for stop-limit kinds.
 */
using System;
using System.Text;
using Utilities.My.Resources;

namespace obmelor.client.app.charting.prochart.orders.core
{
	public class RateLineRecapHelper
    {
        public static String GetPriceSideAsString(OrderInfo_Constants.BuySell buySell)
        {
			// Any side other than BUY gets the sell text.
			switch (buySell) {
			case OrderInfo_Constants.BuySell.BUY:
				return Resources.buy;
			case OrderInfo_Constants.BuySell.SELL:
			default:
				return Resources.sell;
			}
		}

        public static String GetPrimaryRateLineLabel(AbstractOrder order, bool isAlgo)
        {
			StringBuilder primaryRatelineLabel = new StringBuilder();
            
            // An algorithm order shows the fixed word Algo instead of its type name.
            if(isAlgo)
            {
                primaryRatelineLabel.Append("Algo");
            }else
            {
                primaryRatelineLabel.Append(order.GetOrderTypeAsString());
            }
			
			primaryRatelineLabel.Append(" @ ");
			primaryRatelineLabel.Append(order.GetPrimaryRateAsString()).Append(" [");
            primaryRatelineLabel.Append(order.bo.FilledAmount);
            primaryRatelineLabel.Append(order.GetAmountFilledAsString()).Append(" of ");
            primaryRatelineLabel.Append(order.bo.Size);
			primaryRatelineLabel.Append(order.GetSpecifiedAmountAsString()).Append("]");
			return primaryRatelineLabel.ToString();
		}

        public static String GetLimitRateLineLabel(AbstractOrder order){
			var buffer = new StringBuilder();
            // A stop-limit order yields its side, the LIMIT type name and the limit rate, joined
            // with " @ ".
            if (order.GetOrderType() == OrderInfo_Constants.OrderType.STOP_LIMIT)
            {
				buffer.Append(order.GetBuySellAsString()).Append(" ");
                buffer.Append(order.GetOrderTypeAsString(OrderInfo_Constants.OrderType.LIMIT)).Append(" @ ");
                buffer.Append(order.GetLimitRateAsString());
                return buffer.ToString();
            }else if(order.GetOrderType() == OrderInfo_Constants.OrderType.TRAILING_STOP_LIMIT)
            {
                var trailingLabel = new StringBuilder();
                return trailingLabel.ToString();
            }else
            {
                // Every other order type throws, so callers must pass only stop-limit or trailing
                // stop-limit orders.
                throw new ArgumentException("StopOrderExecutionRequest is not a Stop Limit order");
            }
		}
	}
}
