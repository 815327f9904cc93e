// Stand-in for the ProChart chart control (the host program's chart; no registry serves it): a WinForms
// control showing a fixed price range, which draws the orders made on it, hands its mouse events on as AWT
// events to its listeners and tool actions, and shows as tooltip the description of the order under the mouse.
using System.Collections.Generic;
using System.Windows.Forms;
using com.ve.prochart.chart;
using com.ve.prochart.orders;
using com.ve.prochart.tools;
using net.awt.events;
using Color = net.awt.Color;

namespace com.ve.prochart
{
    public class StyleConstants
    {
        public Color upColor = new Color(0, 153, 0);
        public Color downColor = new Color(204, 0, 0);
        public Color backgroundColor = new Color(255, 255, 255);
    }

    public class ChartPanel
    {
        public readonly Control netControl = new ChartControl();
        public readonly StyleConstants styleConstants = new StyleConstants();
        public readonly InnerChart innerChart;
        public bool menuVisible;
        internal readonly double m_lowPrice;
        internal readonly double m_highPrice;
        internal readonly List<Order> m_orders = new List<Order>();
        private readonly List<MouseListener> m_mouseListeners = new List<MouseListener>();
        private readonly List<MouseActionProcessor> m_toolActions = new List<MouseActionProcessor>();
        private readonly ToolTip m_toolTip = new ToolTip();
        private string m_shownDescription = string.Empty;
        private System.Drawing.Point m_pressLocation;

        public ChartPanel(double lowPrice, double highPrice)
        {
            m_lowPrice = lowPrice;
            m_highPrice = highPrice;
            innerChart = new InnerChart(this);
            netControl.Paint += (sender, e) => Paint(e.Graphics);
            netControl.MouseDown += (sender, e) => MousePressed(ToMouseEvent(e), e.Location);
            netControl.MouseUp += (sender, e) => MouseReleased(ToMouseEvent(e));
            netControl.MouseClick += (sender, e) => MouseClicked(ToMouseEvent(e), e.Location);
            netControl.MouseMove += (sender, e) => MouseMoved(ToMouseEvent(e), e.Button != MouseButtons.None);
        }

        public void AddMouseListener(MouseListener listener)
        {
            m_mouseListeners.Add(listener);
        }

        public void AddUserToolAction(MouseActionProcessor toolAction)
        {
            m_toolActions.Add(toolAction);
            toolAction.SetChartPanel(this);
        }

        public void RedrawChart()
        {
            netControl.Refresh();
        }

        public void SetCursor(net.awt.Cursor cursor)
        {
            netControl.Cursor = cursor.m_cursor;
        }

        public int GetHeight()
        {
            return netControl.Height;
        }

        private void Paint(System.Drawing.Graphics graphics)
        {
            graphics.Clear(styleConstants.backgroundColor.m_color);
            netControl.Cursor = Cursors.Default;
            var g = new net.awt.Graphics2D(graphics);
            foreach (Order order in m_orders.ToArray())
            {
                order.Draw(g);
            }
        }

        private static MouseEvent ToMouseEvent(MouseEventArgs e)
        {
            return new MouseEvent(e.X, e.Y, e.Button == MouseButtons.Right);
        }

        private void MousePressed(MouseEvent e, System.Drawing.Point location)
        {
            m_pressLocation = location;
            foreach (MouseListener listener in m_mouseListeners.ToArray())
            {
                listener.MousePressed(e);
            }
            foreach (MouseActionProcessor toolAction in m_toolActions.ToArray())
            {
                toolAction.ProcessMousePress(e);
            }
        }

        private void MouseReleased(MouseEvent e)
        {
            foreach (MouseListener listener in m_mouseListeners.ToArray())
            {
                listener.MouseReleased(e);
            }
            foreach (MouseActionProcessor toolAction in m_toolActions.ToArray())
            {
                toolAction.ProcessMouseRelease(e);
            }
        }

        // as in AWT, a press and release that moved between them is no click
        private void MouseClicked(MouseEvent e, System.Drawing.Point location)
        {
            if (location != m_pressLocation)
            {
                return;
            }
            foreach (MouseActionProcessor toolAction in m_toolActions.ToArray())
            {
                toolAction.ProcessMouseClick(e);
            }
        }

        // a move with a button held is a drag
        private void MouseMoved(MouseEvent e, bool isDrag)
        {
            foreach (MouseActionProcessor toolAction in m_toolActions.ToArray())
            {
                if (isDrag)
                {
                    toolAction.ProcessMouseDrag(e);
                }
                else
                {
                    toolAction.ProcessMouseMove(e);
                }
            }
            string description = string.Empty;
            foreach (Order order in m_orders.ToArray())
            {
                if (order.Contains(e.GetPoint()))
                {
                    description = order.GetDescription();
                    break;
                }
            }
            if (description != m_shownDescription)
            {
                m_shownDescription = description;
                if (description.Length == 0)
                {
                    m_toolTip.Hide(netControl);
                }
                else
                {
                    m_toolTip.Show(description, netControl, e.GetX() + 16, e.GetY() + 16);
                }
            }
        }

        private class ChartControl : Control
        {
            public ChartControl()
            {
                DoubleBuffered = true;
                ResizeRedraw = true;
            }
        }
    }
}
