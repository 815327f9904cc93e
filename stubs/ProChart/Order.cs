// Stand-in for the ProChart chart control (the host program's chart; no registry serves it): an order
// drawn on the chart, which the panel draws and whose description it shows under the mouse.
using com.ve.prochart.chart;
using net.awt;

namespace com.ve.prochart.orders
{
    public abstract class Order
    {
        protected readonly ChartPanel m_chart;
        protected readonly InnerChart m_innerChart;
        protected readonly int m_window = 0;
        protected string m_description = string.Empty;
        private readonly int m_anchorX;
        private readonly int m_anchorY;

        protected Order(int anchorX, int anchorY, ChartPanel chart)
        {
            m_anchorX = anchorX;
            m_anchorY = anchorY;
            m_chart = chart;
            m_innerChart = chart.innerChart;
            chart.m_orders.Add(this);
        }

        public abstract bool Contains(Point p);

        protected abstract void DoDraw(Graphics2D g);

        protected abstract string GenerateDescription();

        public abstract long GetID();

        public abstract void Highlight(Graphics g);

        public abstract void LaunchConfigurationDialog();

        public Point GetAnchorLocation()
        {
            return new Point(m_anchorX, m_anchorY);
        }

        public GeometryTransform GetTransform()
        {
            return new GeometryTransform(m_chart);
        }

        internal void Draw(Graphics2D g)
        {
            DoDraw(g);
        }

        public string GetDescription()
        {
            if (string.IsNullOrEmpty(m_description))
            {
                m_description = GenerateDescription();
            }
            return m_description;
        }
    }
}
