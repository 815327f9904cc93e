/*
 * Groups the price-side, buy/sell and order-type enums used by the chart order classes.
 */
namespace obmelor.client.app.charting.prochart.orders.core
{
	public class OrderInfo_Constants
	{
		public OrderInfo_Constants()
		{
		}
		public enum PriceSide
		{
			BID,
			OFFER
		}

		public enum BuySell
		{
			BUY,
			SELL
		}

		/// <summary>
		/// AbstractOrder.GetOrderTypeAsString names only LIMIT, STOP_LOSS and STOP_LIMIT.
		/// </summary>
		public enum OrderType
		{
			MARKET,
			ICEBERG,
			LIMIT,
			STOP_LOSS,
			STOP_LIMIT,
			TRAILING_STOP_LOSS,
			TRAILING_STOP_LIMIT,
			IF_DONE,
			IF_DONE_OCO,
			MULTI_MARKET,
			OCO,
			PEGGED,
			SLICED,
			HIDDEN,
			RFE,
			SPREADER
		}
	}
}
