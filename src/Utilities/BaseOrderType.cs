namespace Utilities
{
    // The trading app's order: its amounts and prices, read and written by the chart's orders.
    public class BaseOrderType
    {
        public double Size { get; set; }
        public double FilledAmount { get; set; }
        public double LimitPrice { get; set; }
        public double StopPrice { get; set; }
    }

    // What the modify-order delegate is asked to do with an order.
    public enum UpdateType
    {
        CANCEL,
        MODIFY,
        PRICE
    }
}
