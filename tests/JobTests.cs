using obmelor.client.app.charting.prochart.orders.core;
using Xunit;
using BuySell = obmelor.client.app.charting.prochart.orders.core.OrderInfo_Constants.BuySell;

namespace ProchartOrders.Tests
{
    // One test for each job of the order overlay, run as the trading app joins it to the chart.
    public class JobTests
    {
        [Fact]
        public void J1_LimitOrderIsDrawnOnItsPriceLineWithItsLabel()
        {
            var chart = new TestChart();
            SimpleOrder order = chart.AddLimit(BuySell.BUY, 1.105);

            using (var bitmap = chart.Draw())
            {
                int y = TestChart.Y(1.105);
                Assert.Equal(y, order.GetPrimaryRateLine().GetY());
                net.awt.Color up = chart.Panel.styleConstants.upColor;
                Assert.Equal(System.Drawing.Color.FromArgb(up.GetRed(), up.GetGreen(), up.GetBlue()), bitmap.GetPixel(TestChart.Width / 2, y));
                Assert.Equal("Limit @ 1.105 [0 of 100000]", order.GetPrimaryRateLineLabel().GetText());
            }
        }
    }
}
