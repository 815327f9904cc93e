// Stand-in for the AWT-style event layer net.awt.events (no registry serves it): a mouse event at a point
// of the chart, and the listener that the chart tells of presses and releases.
using net.awt;

namespace net.awt.events
{
    public class MouseEvent
    {
        private readonly int m_x;
        private readonly int m_y;
        private readonly bool m_isPopupTrigger;

        public MouseEvent(int x, int y, bool isPopupTrigger)
        {
            m_x = x;
            m_y = y;
            m_isPopupTrigger = isPopupTrigger;
        }

        public Point GetPoint()
        {
            return new Point(m_x, m_y);
        }

        public int GetX()
        {
            return m_x;
        }

        public int GetY()
        {
            return m_y;
        }

        // a press of the right button opens a popup menu
        public bool IsPopupTrigger()
        {
            return m_isPopupTrigger;
        }
    }

    /// <summary>
    /// Unlike AWT's, this listener lacks clicked, entered and exited events.
    /// </summary>
    public interface MouseListener
    {
        void MousePressed(MouseEvent e);
        void MouseReleased(MouseEvent e);
    }

    public abstract class MouseAdapter : MouseListener
    {
        public virtual void MousePressed(MouseEvent e)
        {
        }

        public virtual void MouseReleased(MouseEvent e)
        {
        }
    }
}
