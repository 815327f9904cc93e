using System;
using System.Collections.Generic;
using System.Drawing;
using com.ve.prochart;
using obmelor.client.app.charting.prochart.orders.core;
using Utilities;
using Xunit;
using BuySell = obmelor.client.app.charting.prochart.orders.core.OrderInfo_Constants.BuySell;

// the chart's drawing layer is not safe across threads
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ProchartOrders.Tests
{
    // A chart of 400 x 300 pixels showing 1.09 to 1.12, with an order container whose delegate records its calls.
    internal class TestChart
    {
        public const int Width = 400;
        public const int Height = 300;
        public readonly ChartPanel Panel = new ChartPanel(1.09, 1.12);
        public readonly ProchartOrderContainer Container;
        public readonly List<Tuple<AbstractOrder, UpdateType>> Calls = new List<Tuple<AbstractOrder, UpdateType>>();

        public TestChart()
        {
            Panel.netControl.Size = new Size(Width, Height);
            Container = new ProchartOrderContainer(Panel, new Action<AbstractOrder, UpdateType>((order, type) => Calls.Add(Tuple.Create(order, type))));
        }

        public SimpleOrder AddLimit(BuySell side, double price)
        {
            var order = new SimpleOrder(Container, new BaseOrderType { Size = 100000, LimitPrice = price }, price, side, 0);
            order.SignificantDigits = 3;
            Container.AddOrder(order);
            return order;
        }

        // the y, in pixels down from the top, of a price
        public static int Y(double price)
        {
            return Height - (int)Math.Round((price - 1.09) / 0.03 * Height);
        }

        public Bitmap Draw()
        {
            var bitmap = new Bitmap(Width, Height);
            Panel.netControl.DrawToBitmap(bitmap, new Rectangle(0, 0, Width, Height));
            return bitmap;
        }
    }
}
