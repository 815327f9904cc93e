// Stand-in for the ProChart chart control (the host program's chart; no registry serves it): a tool action
// that the panel hands its mouse events to.
namespace com.ve.prochart.tools
{
    public interface MouseActionProcessor
    {
        void SetChartPanel(ChartPanel p);
        int ProcessMousePress(net.awt.events.MouseEvent e);
        int ProcessMouseRelease(net.awt.events.MouseEvent e);
        int ProcessMouseClick(net.awt.events.MouseEvent e);
        int ProcessMouseDrag(net.awt.events.MouseEvent e);
        int ProcessMouseMove(net.awt.events.MouseEvent e);
    }

    public static class MouseActionProcessor_Constants
    {
        public const int MOVE = 0;
        public const int PROCESSED = 1;
        public const int FINISHED = 2;
    }
}
