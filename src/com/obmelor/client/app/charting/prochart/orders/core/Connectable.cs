/*
 * Supplies the point where a connector line attaches to this element.
 */
using net.awt;

namespace obmelor.client.app.charting.prochart.orders.core
{
    public interface Connectable
    {
        Point GetConnectionPoint();
    }
}
