/*
 * Contract for one drawable piece of an order on a chart: point hit testing, drawing, visibility,
 * and separate primary and secondary highlight flags.
 */
using net.awt;


namespace obmelor.client.app.charting.prochart.orders.core
{
    public interface GraphicalOrderElement
    {
        bool Contains(Point p);
        void Draw(Graphics2D g);
        bool IsVisible();
        void SetVisible(bool isVisible);
        bool IsHighlighted();
        void SetHighlighted(bool isHighlighted);
        void SetSecondaryHighlighted(bool isSecondaryHighlighted);
        bool IsPrimaryHighlighted();
        bool IsSecondaryHighlighted();
    }
}
