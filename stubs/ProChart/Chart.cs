// Stand-in for the ProChart chart control (the host program's chart; no registry serves it): the inner
// chart with its one window, and the transform between prices and pixels, linear over the panel's price
// range and height, with y counted in pixels up from the chart's bottom.
namespace com.ve.prochart.chart
{
    public class GeometryTransform
    {
        private readonly ChartPanel m_chart;

        internal GeometryTransform(ChartPanel chart)
        {
            m_chart = chart;
        }

        public net.awt.Point Point(int x, double price)
        {
            double y = (price - m_chart.m_lowPrice) / (m_chart.m_highPrice - m_chart.m_lowPrice) * m_chart.GetHeight();
            return new net.awt.Point(x, (int)System.Math.Round(y));
        }

        public double YValue(double y)
        {
            return m_chart.m_lowPrice + y / m_chart.GetHeight() * (m_chart.m_highPrice - m_chart.m_lowPrice);
        }
    }

    public class InnerChart
    {
        private readonly ChartGlobals m_globals;
        private readonly ChartWindow[] m_windows;

        internal InnerChart(ChartPanel chart)
        {
            m_globals = new ChartGlobals(chart);
            m_windows = new[] { new ChartWindow(chart) };
        }

        public ChartGlobals GetGlobals()
        {
            return m_globals;
        }

        public ChartWindow GetWindow(int window)
        {
            return m_windows[window];
        }
    }

    public class ChartGlobals
    {
        private readonly ChartPanel m_chart;

        internal ChartGlobals(ChartPanel chart)
        {
            m_chart = chart;
        }

        public int GetMaxY()
        {
            return m_chart.GetHeight();
        }
    }

    public class ChartWindow
    {
        private readonly ChartPanel m_chart;

        internal ChartWindow(ChartPanel chart)
        {
            m_chart = chart;
        }

        public int GetLeftEdge()
        {
            return 0;
        }

        public int GetRightEdge()
        {
            return m_chart.netControl.Width;
        }

        public int GetTopEdge()
        {
            return 0;
        }

        public int GetBottomEdge()
        {
            return m_chart.netControl.Height;
        }
    }
}
