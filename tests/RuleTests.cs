/*
 * Tests that pin the order layer's rules on a TestChart: the colours, label sides and marker
 * positions of orders, when stop-limit orders expand and fold on hover, and which drags reach the
 * container's delegate. Each chart test adds orders, draws or moves the mouse, then reads pixels,
 * labels, recorded calls or order state. The tests at the end check the shared helpers directly:
 * colour darkening, rounding, hit tests, the limit-label helper and the GMT date shift.
 */
using System;
using System.Drawing;
using System.Linq;
using net.awt.events;
using obmelor.client.app.charting.prochart.orders.core;
using obmelor.util;
using obmelor.util.swing;
using Xunit;
using BuySell = obmelor.client.app.charting.prochart.orders.core.OrderInfo_Constants.BuySell;
using Point = net.awt.Point;

namespace ProchartOrders.Tests
{
    // The rules, branches and refusals that the jobs rest on.
    public class RuleTests
    {
        private static System.Drawing.Color ToColor(net.awt.Color color)
        {
            // Builds an opaque colour from the red, green and blue parts so it can be compared
            // with a pixel read from a drawn bitmap.
            return System.Drawing.Color.FromArgb(color.GetRed(), color.GetGreen(), color.GetBlue());
        }

        private static bool IsLabelAbove(AbstractOrder order)
        {
            // Screen y grows downward, so a label whose top is smaller than its line's y sits
            // above the line.
            return order.GetPrimaryRateLineLabel().GetBoundingRectangle().y < order.GetPrimaryRateLine().GetY();
        }

        [Fact]
        public void EachOrderTakesItsSidesColourItsLabelSideAndAMarkerFurtherLeft()
        {
            using (var chart = new TestChart())
            {
                SimpleOrder buyLimit = chart.AddLimit(BuySell.BUY, 1.115);
                SimpleOrder sellLimit = chart.AddLimit(BuySell.SELL, 1.105);
                StopOrder buyStop = chart.AddStop(BuySell.BUY, 1.1);
                StopOrder sellStop = chart.AddStop(BuySell.SELL, 1.095);

                using (Bitmap bitmap = chart.Draw())
                {
                    // Y(1.1) is 300 - round(0.01 / 0.03 * 300) = 200, so this reads the buy stop's
                    // line at x 200.
                    Assert.Equal(ToColor(chart.Panel.styleConstants.upColor), bitmap.GetPixel(200, TestChart.Y(1.1)));
                    // Y(1.095) = 250, the sell stop's line, which should take the down colour.
                    Assert.Equal(ToColor(chart.Panel.styleConstants.downColor), bitmap.GetPixel(200, TestChart.Y(1.095)));
                }
                // Limit labels face away from the price for the side (buy below, sell above), and
                // stop labels do the opposite.
                Assert.Equal(new[] { false, true, true, false }, new AbstractOrder[] { buyLimit, sellLimit, buyStop, sellStop }.Select(IsLabelAbove));
                // The 50000 is the stop size that AddStop gives, shown with three significant
                // digits.
                Assert.Equal("Stop @ 1.1 [0 of 50000]", buyStop.GetPrimaryRateLineLabel().GetText());
                // Each order added after another is expected to put its marker 30 pixels further
                // left, the first one 20 pixels in from the 400-pixel right edge.
                Assert.Equal(new[] { 380, 350, 320, 290 }, new[] { buyLimit, sellLimit, buyStop, sellStop }.Select(order => order.GetConnectionPoint().x));
            }
        }

        [Fact]
        public void StopLimitOrderShowsItsDashedLimitLineConnectorAndLimitLabelOnlyOnceExpanded()
        {
            using (var chart = new TestChart())
            {
                StopLimitOrder order = chart.AddStopLimit(BuySell.BUY, 1.11, 1.113);
                // Y(1.113) = 300 - 230 = 70, which is 30 pixels above the stop line at 100.
                int limitY = TestChart.Y(1.113), markerX = order.GetConnectionPoint().x;
                // Counts a pixel as drawn when it differs from the panel's background colour.
                Func<Bitmap, int, int, bool> isDrawn = (bitmap, x, y) => bitmap.GetPixel(x, y) != ToColor(chart.Panel.styleConstants.backgroundColor);

                using (Bitmap folded = chart.Draw())
                {
                    // Before any hover, nothing in x 150 to 299 on the limit row differs from the
                    // background.
                    Assert.DoesNotContain(Enumerable.Range(150, 150), x => isDrawn(folded, x, limitY));
                }
                // Hovering on the stop line at y 100 expands the order.
                chart.MoveTo(200, TestChart.Y(1.11));
                using (Bitmap expanded = chart.Draw())
                {
                    Assert.Contains(Enumerable.Range(150, 150), x => isDrawn(expanded, x, limitY));
                    // A blank pixel on the same row shows that the limit line is dashed, not
                    // solid.
                    Assert.Contains(Enumerable.Range(150, 150), x => !isDrawn(expanded, x, limitY));
                    // Pixels in the 20 rows starting 5 below the limit line at the marker's x show
                    // the connector running down toward the stop line.
                    Assert.Contains(Enumerable.Range(limitY + 5, 20), y => isDrawn(expanded, markerX, y));
                }
                Assert.Contains(order.GetRateLabels(), label => label.IsVisible() && label.GetText() == "Buy Limit @ 1.113");
            }
        }

        [Fact]
        public void HoverExpandsTheStopLimitOrderUnderTheMouseAndFoldsTheOthers()
        {
            using (var chart = new TestChart())
            {
                StopLimitOrder first = chart.AddStopLimit(BuySell.BUY, 1.1, 1.103);
                StopLimitOrder second = chart.AddStopLimit(BuySell.SELL, 1.11, 1.107);
                chart.Draw().Dispose();

                chart.MoveTo(200, TestChart.Y(1.1));
                // The hover at y 200 is on the first order's stop line, so only that order
                // expands.
                Assert.Equal(new[] { true, false }, new[] { first.IsExpanded(), second.IsExpanded() });
                chart.MoveTo(200, TestChart.Y(1.11));
                Assert.Equal(new[] { false, true }, new[] { first.IsExpanded(), second.IsExpanded() });
                chart.Draw().Dispose();
                // After the hover moves to the second order, the container, read as an Order, is
                // expected to describe that sell order.
                Assert.Equal("Sell Trigger @ 1.11 Limit @ 1.107", ((com.ve.prochart.orders.Order)chart.Container).GetDescription());
            }
        }

        [Fact]
        public void StopLimitOrderWhoseLinesCrowdDoesNotExpandButIsFoundOnItsStopLine()
        {
            using (var chart = new TestChart())
            {
                // The limit at 1.1102 maps to y 98, only 2 pixels from the stop line at 100.
                StopLimitOrder crowded = chart.AddStopLimit(BuySell.BUY, 1.11, 1.1102);
                StopLimitOrder samePrice = chart.AddStopLimit(BuySell.BUY, 1.1, 1.1);
                chart.Draw().Dispose();

                chart.MoveTo(200, TestChart.Y(1.11));
                Assert.False(crowded.AllowExpandedView());
                Assert.False(crowded.IsExpanded());
                // Even without expanding, a hit test on the stop line still returns the crowded
                // order.
                Assert.Same(crowded, chart.Container.GetOrderAtPoint(new Point(200, TestChart.Y(1.11))));
                // Equal stop and limit prices do not count as crowded.
                Assert.True(samePrice.AllowExpandedView());
            }
        }

        [Fact]
        public void ALabelThatWouldCoverTheOneBeforeItMovesRight()
        {
            using (var chart = new TestChart())
            {
                SimpleOrder apart = chart.AddLimit(BuySell.BUY, 1.095);
                // The sell label sits above its line at y 175 and the buy label below its line at
                // y 150, so the two fall into the same 25-pixel gap.
                SimpleOrder lower = chart.AddLimit(BuySell.SELL, 1.1025);
                SimpleOrder upper = chart.AddLimit(BuySell.BUY, 1.105);
                chart.Draw().Dispose();
                chart.Draw().Dispose();

                RateLineLabel lowerLabel = lower.GetPrimaryRateLineLabel();
                // The label at y 250 has nothing near it and stays at x 1.
                Assert.Equal(1, apart.GetPrimaryRateLineLabel().GetX());
                Assert.Equal(1, lowerLabel.GetX());
                // The later label starts at or past the right edge of the one added before it.
                Assert.True(upper.GetPrimaryRateLineLabel().GetX() >= lowerLabel.GetX() + lowerLabel.GetBoundingRectangle().width);
            }
        }

        [Fact]
        public void StopAndStopLimitOrdersDoNotMove()
        {
            using (var chart = new TestChart())
            {
                StopOrder stop = chart.AddStop(BuySell.SELL, 1.095);
                StopLimitOrder stopLimit = chart.AddStopLimit(BuySell.BUY, 1.11, 1.113);
                chart.Draw().Dispose();

                // Drags the sell stop from y 250 to the chart's bottom edge at y 300, then the
                // stop-limit from 100 to 200.
                chart.Drag(200, TestChart.Y(1.095), TestChart.Y(1.09));
                chart.Drag(200, TestChart.Y(1.11), TestChart.Y(1.1));

                // Neither drag reaches the container's delegate.
                Assert.Empty(chart.Calls);
                // Both rates and the limit keep the prices they were added with.
                Assert.Equal(new[] { 1.095, 1.11, 1.113 }, new[] { stop.GetPrimaryRate(), stopLimit.GetPrimaryRate(), stopLimit.GetLimitRate() });
            }
        }

        [Fact]
        public void PressAndReleaseWithNoMoveSendsNothing()
        {
            using (var chart = new TestChart())
            {
                chart.AddLimit(BuySell.BUY, 1.105);
                chart.Draw().Dispose();

                // With no target y, Drag releases at the press point.
                chart.Drag(200, TestChart.Y(1.105));

                Assert.Empty(chart.Calls);
            }
        }

        [Fact]
        public void CancelModifyPutsTheDraggedLineBack()
        {
            using (var chart = new TestChart())
            {
                SimpleOrder order = chart.AddLimit(BuySell.BUY, 1.105);
                chart.Draw().Dispose();
                chart.Drag(200, TestChart.Y(1.105), TestChart.Y(1.1));

                // Undoes the drag from y 150 to y 200 before any release is seen.
                order.CancelModify();
                chart.Draw().Dispose();

                Assert.False(order.HasPriceChanged());
                Assert.Equal(TestChart.Y(1.105), order.GetPrimaryRateLine().GetY());
                // The order's own limit price is left unchanged as well.
                Assert.Equal(1.105, order.bo.LimitPrice);
            }
        }

        [Fact]
        public void LimitRateLabelRefusesAnOrderThatIsNotStopLimit()
        {
            using (var chart = new TestChart())
            {
                SimpleOrder limit = chart.AddLimit(BuySell.BUY, 1.105);

                // Only stop-limit orders have a limit label; a simple limit order is refused with
                // an ArgumentException.
                Assert.Throws<ArgumentException>(() => RateLineRecapHelper.GetLimitRateLineLabel(limit));
            }
        }

        [Fact]
        public void DarkenRefusesANullColourAndAFactorOutsideZeroToOne()
        {
            Assert.Throws<ArgumentException>(() => ColorUtil.Darken(null, 0.5));
            // The factor must lie between 0 and 1, so -0.1 and 1.1 both throw.
            Assert.Throws<ArgumentException>(() => ColorUtil.Darken(new net.awt.Color(1, 2, 3), -0.1));
            Assert.Throws<ArgumentException>(() => ColorUtil.Darken(new net.awt.Color(1, 2, 3), 1.1));
        }

        [Fact]
        public void RoundingTakesHalvesAwayFromZeroBelowZeroToo()
        {
            // Math.Round's default would give -2 here; these expect -2.5 to become -3 and -7 / 2 =
            // -3.5 to become -4.
            Assert.Equal(-3, MathUtil.RoundToInteger(-2.5));
            Assert.Equal(-4, MathUtil.DivideAndRound(-7, 2));
        }

        [Fact]
        public void HitTestsMissPointsOffTheLineAndOutsideTheCircle()
        {
            Point start = new Point(0, 50), end = new Point(100, 50);
            // (40, 53) is 3 pixels off the line, past the tolerance of 2, and (120, 50) lies 20
            // past the segment's end.
            Assert.False(ProChartOrderDrawUtils.IsPointOnLine(start, end, new Point(40, 53), 2));
            Assert.False(ProChartOrderDrawUtils.IsPointOnLine(start, end, new Point(120, 50), 2));
            // These cases fit 8 being a diameter with the edge included: (14, 10) is 4 away and
            // hits, while (13, 13) is about 4.24 away and misses.
            Assert.True(ProChartOrderDrawUtils.IsPointWithinCircle(new Point(10, 10), 8, new Point(14, 10)));
            Assert.False(ProChartOrderDrawUtils.IsPointWithinCircle(new Point(10, 10), 8, new Point(13, 13)));
        }

        [Fact]
        public void FudgingADateToFakeGmtTakesOffTheLocalOffset()
        {
            DateTime date = new DateTime(2026, 3, 2, 12, 0, 0);
            // In a zone two hours east of GMT, 12:00 becomes 10:00.
            Assert.Equal(new DateTime(2026, 3, 2, 10, 0, 0), ProchartOrderContainer.fudgeDateToFakeGMT(date, new TwoHoursEastZone()));
        }

        /// <summary>
        /// A zone with a fixed offset of two hours and no daylight changes, so the expected shift
        /// does not depend on the machine's own zone.
        /// </summary>
        private class TwoHoursEastZone : TimeZone
        {
            public override string StandardName { get { return "UTC+2"; } }
            public override string DaylightName { get { return "UTC+2"; } }
            public override System.Globalization.DaylightTime GetDaylightChanges(int year) { return null; }
            public override TimeSpan GetUtcOffset(DateTime time) { return TimeSpan.FromHours(2); }
        }
    }
}
