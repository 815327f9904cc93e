/*
 * Tests the order overlay on a chart as the trading app uses it. Each test builds its own
 * TestChart, which holds a ChartPanel and the order container, and records every call to the
 * modify-order delegate as an (order, UpdateType) pair. A test adds limit orders at given prices,
 * then drives them with mouse moves, drags, clicks or MouseEvents sent straight to the container.
 * Most checks come after a Draw, which repaints the panel and gives back a bitmap. The checks
 * cover pixels, labels, the cursor, highlights, descriptions and the recorded calls; the last test
 * checks the static helpers without a chart.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using com.ve.prochart.orders;
using com.ve.prochart.tools;
using net.awt;
using net.awt.events;
using obmelor.client.app.charting.prochart.orders.core;
using obmelor.util;
using obmelor.util.swing;
using Utilities;
using Xunit;
using BuySell = obmelor.client.app.charting.prochart.orders.core.OrderInfo_Constants.BuySell;

namespace ProchartOrders.Tests
{
    // One test for each job of the order overlay, run as the trading app joins it to the chart.
    public class JobTests
    {
        [Fact]
        public void LimitOrderIsDrawnOnItsPriceLineWithItsLabel()
        {
            using (var chart = new TestChart())
            {
                SimpleOrder order = chart.AddLimit(BuySell.BUY, 1.105);

                using (var bitmap = chart.Draw())
                {
                    // TestChart.Y turns a price into a pixel row; the rate line must sit on that
                    // row.
                    int y = TestChart.Y(1.105);
                    Assert.Equal(y, order.GetPrimaryRateLine().GetY());
                    net.awt.Color up = chart.Panel.styleConstants.upColor;
                    // The pixel in the middle of the width on that row must be the up colour. The
                    // expected colour is rebuilt from its red, green and blue, so it compares
                    // equal with what GetPixel returns.
                    Assert.Equal(System.Drawing.Color.FromArgb(up.GetRed(), up.GetGreen(), up.GetBlue()), bitmap.GetPixel(TestChart.Width / 2, y));
                    // The label carries the price and the filled amount against the size: 0 of
                    // 100000 for an order just added.
                    Assert.Equal("Limit @ 1.105 [0 of 100000]", order.GetPrimaryRateLineLabel().GetText());
                }
            }
        }

        [Fact]
        public void HoverHighlightsTheOrderSetsTheResizeCursorAndShowsItsDescription()
        {
            using (var chart = new TestChart())
            {
                SimpleOrder order = chart.AddLimit(BuySell.BUY, 1.105);

                chart.MoveTo(200, TestChart.Y(1.105));
                // The highlight and cursor are checked only after a repaint. ChartPanel's Paint
                // resets the cursor to the default before it draws the orders, so an HSplit cursor
                // here can only come from drawing the hovered order.
                chart.Draw().Dispose();

                Assert.True(order.GetPrimaryRateElements().IsPrimaryHighlighted());
                Assert.Same(Cursors.HSplit, chart.Panel.netControl.Cursor);
                // The container is itself an Order on the panel. Both the base GetDescription,
                // which caches GenerateDescription's result, and the container's own
                // GetDescription must give the hovered order's text.
                Assert.Equal("Buy Limit @1.105", ((Order)chart.Container).GetDescription());
                Assert.Equal("Buy Limit @1.105", chart.Container.GetDescription());
            }
        }

        [Fact]
        public void AmongCrowdedOrdersOnlyTheHoveredOnesLabelShows()
        {
            using (var chart = new TestChart())
            {
                SimpleOrder apart = chart.AddLimit(BuySell.BUY, 1.095);
                SimpleOrder lower = chart.AddLimit(BuySell.BUY, 1.105);
                // 1.1052 lies only 0.0002 above 1.105, so the two labels crowd; 1.095 is far
                // enough away that its label is never hidden.
                SimpleOrder upper = chart.AddLimit(BuySell.SELL, 1.1052);
                chart.Draw().Dispose();

                chart.MoveTo(200, TestChart.Y(1.105));
                chart.Draw().Dispose();
                Assert.True(lower.GetPrimaryRateLineLabel().IsVisible());
                Assert.False(upper.GetPrimaryRateLineLabel().IsVisible());

                chart.MoveTo(200, TestChart.Y(1.1052));
                chart.Draw().Dispose();
                // Hovering the upper order turns the labels around: lower hides and upper shows.
                Assert.False(lower.GetPrimaryRateLineLabel().IsVisible());
                Assert.True(upper.GetPrimaryRateLineLabel().IsVisible());
                Assert.True(apart.GetPrimaryRateLineLabel().IsVisible());

                // the crowded orders alone, then the one left after a removal
                chart.Container.RemoveOrder(apart);
                chart.MoveTo(200, TestChart.Y(1.105));
                chart.Draw().Dispose();
                Assert.True(lower.GetPrimaryRateLineLabel().IsVisible());
                Assert.False(upper.GetPrimaryRateLineLabel().IsVisible());
                chart.Container.RemoveOrder(lower);
                chart.MoveTo(200, 10);
                chart.Draw().Dispose();
                // With lower removed and the mouse away at y 10, the one order left shows its
                // label again.
                Assert.True(upper.GetPrimaryRateLineLabel().IsVisible());
            }
        }

        [Fact]
        public void ClickingOrRightClickingAnOrderOpensTheCancelModifyMenu()
        {
            using (var chart = new TestChart())
            {
                SimpleOrder earlier = chart.AddLimit(BuySell.BUY, 1.095);
                SimpleOrder order = chart.AddLimit(BuySell.SELL, 1.105);
                chart.Draw().Dispose();
                ContextMenuStrip menu = chart.Container._cmsCancelOrder;

                ((MouseActionProcessor)chart.Container).ProcessMouseClick(new MouseEvent(200, TestChart.Y(1.105), false));
                Assert.True(menu.Visible);
                menu.Items.Cast<ToolStripItem>().Single(item => item.Text == "Cancel order").PerformClick();

                menu.Close();
                earlier.SetDirty(true); // an order before it still awaits its redraw
                // The right-button press takes the mouse-listener path, not the tool-action path.
                // The menu must still act on the order under the mouse and not on the dirty order
                // before it.
                new ProchartOrderContainer.OrderMouseListener(chart.Container).MousePressed(new MouseEvent(200, TestChart.Y(1.105), true));
                Assert.True(menu.Visible);
                menu.Items.Cast<ToolStripItem>().Single(item => item.Text == "Modify order").PerformClick();

                // Exactly two calls are recorded, in order, both for the sell order and none for
                // the earlier buy order.
                Assert.Equal(new[] { Tuple.Create((AbstractOrder)order, UpdateType.CANCEL), Tuple.Create((AbstractOrder)order, UpdateType.MODIFY) }, chart.Calls);
                menu.Close();
                ((MouseActionProcessor)chart.Container).ProcessMouseClick(new MouseEvent(200, 10, false));
                Assert.False(menu.Visible);
            }
        }

        [Fact]
        public void DraggingALimitOrderSendsItsNewPriceRounded()
        {
            using (var chart = new TestChart())
            {
                SimpleOrder order = chart.AddLimit(BuySell.BUY, 1.105);
                chart.Draw().Dispose();

                // The drag presses on the order's line, passes the row for 1.102 and ends near
                // 1.0997. Only one PRICE call is recorded, not one per move, and the price is
                // rounded to 1.1.
                chart.Drag(200, TestChart.Y(1.105), TestChart.Y(1.102), TestChart.Y(1.0997));

                Assert.Equal(new[] { Tuple.Create((AbstractOrder)order, UpdateType.PRICE) }, chart.Calls);
                Assert.Equal(1.1, order.GetPrimaryRate());
                Assert.Equal(TestChart.Y(1.1), order.GetPrimaryRateLine().GetY());
                // After ConfirmModify, the new price must appear on the app's order as its
                // LimitPrice.
                order.ConfirmModify();
                Assert.Equal(1.1, order.bo.LimitPrice);
            }
        }

        [Fact]
        public void OrdersAreAddedFoundAndRemovedAndClickHandlersToldOfRightClicks()
        {
            using (var chart = new TestChart())
            {
                int paints = 0;
                // Counts repaints, to check that adding and removing an order both redraw the
                // panel.
                chart.Panel.netControl.Paint += (sender, e) => paints++;
                SimpleOrder order = chart.AddLimit(BuySell.BUY, 1.105);
                int paintsOnAdd = paints;
                Assert.True(paintsOnAdd > 0);
                Assert.Same(order, chart.Container.GetOrderAtPoint(new Point(200, TestChart.Y(1.105))));
                Assert.Null(chart.Container.GetOrderAtPoint(new Point(200, 10)));

                var handler = new RecordingClickHandler();
                var listener = new ProchartOrderContainer.OrderMouseListener(chart.Container);
                chart.Container.AddClickHandler(handler);
                listener.MousePressed(new MouseEvent(200, 10, true));
                listener.MousePressed(new MouseEvent(200, 20, false));
                chart.Container.RemoveClickHandler(handler);
                listener.MousePressed(new MouseEvent(200, 30, true));
                // Only the right press made while the handler is registered is recorded, so 10 is
                // the only entry. The left press at 20 and the press at 30, made after the handler
                // was removed, are not.
                Assert.Equal(new[] { 10 }, handler.RightClicks);

                Assert.True(chart.Container.RemoveOrder(order));
                Assert.True(paints > paintsOnAdd);
                // Removing an order a second time returns false.
                Assert.False(chart.Container.RemoveOrder(order));
                Assert.Null(chart.Container.GetOrderAtPoint(new Point(200, TestChart.Y(1.105))));
            }
        }

        [Fact]
        public void HelpersDarkenRoundAndHitTest()
        {
            net.awt.Color dark = ColorUtil.Darken(new net.awt.Color(200, 100, 50), 0.5);
            // Darkening by 0.5 halves each channel: 200, 100, 50 become 100, 50, 25.
            Assert.Equal(new[] { 100, 50, 25 }, new[] { dark.GetRed(), dark.GetGreen(), dark.GetBlue() });
            // 2.5 rounds up to 3, not down to the even 2 that Math.Round gives by default.
            Assert.Equal(3, MathUtil.RoundToInteger(2.5));
            // 7 / 2 = 3.5, which rounds to 4.
            Assert.Equal(4, MathUtil.DivideAndRound(7, 2));
            Assert.Equal(7, MathUtil.DifferenceMagntude(3, 10));
            // The magnitude of the difference is the same either way round, for both int and long:
            // 7.
            Assert.Equal(7L, MathUtil.DifferenceMagntude(10L, 3L));
            // (40, 50) lies on the horizontal segment from (0, 50) to (100, 50), well inside the
            // tolerance of 2.
            Assert.True(ProChartOrderDrawUtils.IsPointOnLine(new Point(0, 50), new Point(100, 50), new Point(40, 50), 2));
            // (12, 12) is about 2.83 from (10, 10), inside the radius of 8.
            Assert.True(ProChartOrderDrawUtils.IsPointWithinCircle(new Point(10, 10), 8, new Point(12, 12)));
        }

        /// <summary>
        /// Keeps the y of each right click so the test can see which presses reached it; left
        /// clicks are dropped.
        /// </summary>
        private class RecordingClickHandler : ClickHandler
        {
            public readonly System.Collections.Generic.List<int> RightClicks = new System.Collections.Generic.List<int>();

            public void HandleLeftClick(MouseEvent e)
            {
            }

            public void HandleRightClick(MouseEvent e)
            {
                RightClicks.Add(e.GetY());
            }
        }
    }
}
