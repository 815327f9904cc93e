namespace obmelor.client.app.charting.prochart.orders.core
{
    public interface Expandable
    {
        /// <summary>
        /// Current expanded state, tracked apart from the user's own choice below.
        /// </summary>
        bool IsExpanded();
        bool AllowExpandedView();
        bool IsUserExpanded();
        void SetUserExpanded(bool expanded); // this only sets an attribute - doesn't actually update the ratelines/connectors/labels accordingly
        void ToggleUserExpanded(); // this only sets an attribute - doesn't actually update the ratelines/connectors/labels accordingly
    }
}
