using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using com.ve.prochart;
using com.ve.prochart.tools;
using net.awt.events;
using obmelor.client.app.charting.prochart.orders.core;
using Utilities;
using Xunit;
using BuySell = obmelor.client.app.charting.prochart.orders.core.OrderInfo_Constants.BuySell;

// the chart's drawing layer is not safe across threads
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ProchartOrders.Tests
{
    // A chart of 400 x 300 pixels showing 1.09 to 1.12 in a window on screen, as the trading app shows it,
    // with an order container whose delegate records its calls.
    internal class TestChart : IDisposable
    {
        public const int Width = 400;
        public const int Height = 300;
        /// <summary>
        /// Y assumes this 1.09 to 1.12 range and Height. Change them together, or the pixels the
        /// tests check miss their lines.
        /// </summary>
        public readonly ChartPanel Panel = new ChartPanel(1.09, 1.12);
        public readonly ProchartOrderContainer Container;
        public readonly List<Tuple<AbstractOrder, UpdateType>> Calls = new List<Tuple<AbstractOrder, UpdateType>>();
        private readonly Form m_window = new Form();

        public TestChart()
        {
            Panel.netControl.Size = new Size(Width, Height);
            Container = new ProchartOrderContainer(Panel, new Action<AbstractOrder, UpdateType>((order, type) => Calls.Add(Tuple.Create(order, type))));
            m_window.ClientSize = Panel.netControl.Size;
            m_window.Controls.Add(Panel.netControl);
            // The window is shown so the control paints when the container refreshes it, which the
            // paint-counting test depends on.
            m_window.Show();
        }

        /// <summary>
        /// Each kind gets its own size (limit 100000, stop 50000, stop-limit 25000), which shows in
        /// the labels the tests match.
        /// </summary>
        public SimpleOrder AddLimit(BuySell side, double price)
        {
            return Add(new SimpleOrder(Container, new BaseOrderType { Size = 100000, LimitPrice = price }, price, side, 0));
        }

        public StopOrder AddStop(BuySell side, double price)
        {
            return Add(new StopOrder(Container, new BaseOrderType { Size = 50000, StopPrice = price }, price, side, 0));
        }

        public StopLimitOrder AddStopLimit(BuySell side, double price, double limit)
        {
            return Add(new StopLimitOrder(Container, new BaseOrderType { Size = 25000, StopPrice = price, LimitPrice = limit }, price, side, 0));
        }

        private T Add<T>(T order) where T : AbstractOrder
        {
            // Three digits give labels such as "1.105" and round a drag ending at 1.0997 to 1.1.
            order.SignificantDigits = 3;
            Container.AddOrder(order);
            return order;
        }

        // the y, in pixels down from the top, of a price
        public static int Y(double price)
        {
            // 1.09 maps to row 300 and 1.12 to row 0. 1.105 gives 300 - round(0.5 × 300) = 150,
            // and 1.1 gives 200.
            return Height - (int)Math.Round((price - 1.09) / 0.03 * Height);
        }

        public Bitmap Draw()
        {
            var bitmap = new Bitmap(Width, Height);
            Panel.netControl.DrawToBitmap(bitmap, new Rectangle(0, 0, Width, Height));
            return bitmap;
        }

        public void MoveTo(int x, int y)
        {
            ((MouseActionProcessor)Container).ProcessMouseMove(new MouseEvent(x, y, false));
        }

        // a press, a drag through each y in turn with the button held, and a release at the last
        public void Drag(int x, int fromY, params int[] toY)
        {
            var mouse = (MouseActionProcessor)Container;
            // The mouse hovers first, as a real mouse does before pressing.
            MoveTo(x, fromY);
            mouse.ProcessMousePress(new MouseEvent(x, fromY, false));
            foreach (int y in toY)
            {
                mouse.ProcessMouseDrag(new MouseEvent(x, y, false));
            }
            // With no y to pass through, the release comes at the press point, so nothing has
            // moved.
            mouse.ProcessMouseRelease(new MouseEvent(x, toY.Length > 0 ? toY[toY.Length - 1] : fromY, false));
        }

        public void Dispose()
        {
            // Disposing the form also disposes the chart control it holds.
            m_window.Dispose();
        }
    }
}
