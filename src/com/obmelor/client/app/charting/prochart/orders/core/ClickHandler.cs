/*
 * Receives left and right mouse clicks, each with its mouse event.
 */
using net.awt.events;


namespace obmelor.client.app.charting.prochart.orders.core
{
    public interface ClickHandler
    {
        void HandleLeftClick(MouseEvent e);
        void HandleRightClick(MouseEvent e);
    }
}
