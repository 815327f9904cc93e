/*
 * Overlays a set of orders on a chart panel, draws them, and turns mouse input into order actions.
 * Each DoDraw assigns marker offsets, refreshes every order's coordinates, hides primary rate
 * labels that crowd each other, shifts overlapping labels sideways, and then paints the orders and
 * their labels. A press picks the order under the pointer and arms dragging; a drag moves a limit
 * order, and the release calls the modify delegate with UpdateType.PRICE if the price changed.
 * Clicks and popup presses on an order open a menu whose items call the same delegate with CANCEL
 * or MODIFY. _selectedOrder and _proccessMouseEvents carry the choice from the press through the
 * drag to the release.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.ve.prochart;
using com.ve.prochart.chart;
using com.ve.prochart.orders;
using com.ve.prochart.tools;
using net.awt;
using net.awt.events;
using ILOG.J2CsMapping.Collections.Generics;
using Utilities;
using ILOG.J2CsMapping.Util;

namespace obmelor.client.app.charting.prochart.orders.core
{
    public class ProchartOrderContainer : com.ve.prochart.orders.Order, MouseActionProcessor
    {
        #region DELEGATES
        public delegate void ConfirmOrderChgdHandler(string newLimitRate, string oldLimitRate);
        public event ConfirmOrderChgdHandler ConfirmOrder;
        #endregion
        // DELEGATE INSTANCES
        private Delegate _modifyOrder = null;
        
        // INSTANCE VARIABLES
        private AbstractOrder _selectedOrder;
        /// <summary>
        /// One menu holds both the cancel and the modify items. It is shown at the pointer when an
        /// order is clicked or right-clicked.
        /// </summary>
        internal System.Windows.Forms.ContextMenuStrip _cmsCancelOrder = new System.Windows.Forms.ContextMenuStrip();
        /// <summary>
        /// Iteration order decides which order wins when several contain the same point. Contains,
        /// GetOrderAtPoint, HandleLeftClick and ProcessMousePress stop at the first hit, while the
        /// highlight loop in DoDraw and both right-click paths end on the last.
        /// </summary>
        private readonly ILOG.J2CsMapping.Collections.Generics.ISet<AbstractOrder> m_containedOrders;
        private MouseListener m_mouseClickListener;
        /// <summary>
        /// Only ProcessMouseMove updates this point. Highlighting, primary label visibility and
        /// expansion all test against it.
        /// </summary>
        private Point m_lastMouseLocation;
        /// <summary>
        /// GenerateDescription returns this order's primary label text. DoDraw sets it to an order
        /// under the pointer, and it keeps that value after the pointer leaves every order.
        /// </summary>
        private AbstractOrder m_highlightedOrder;
        
        private readonly ChartPanel m_chartPanel;
        private ClickHandler m_orderLeftClickHandler;
        private readonly IList<ClickHandler> m_clickHandlers;
        private readonly IComparer<RateLineLabel> m_rateLineLabelComparator = new RateLineLabelComparator();
        private readonly IComparer<AbstractOrder> m_primaryRateLineOrderComparator = new PrimaryRateLineOrderComparator();
        /// <summary>
        /// Set to true by a press that lands on an order and back to false only by a press that
        /// misses. Drag movement and the PRICE update on release both require it.
        /// </summary>
        private bool _proccessMouseEvents = false;

        /// <summary>
        /// modifyOrder is later called through DynamicInvoke with an AbstractOrder followed by an
        /// UpdateType. Its parameters must accept those two values in that order, or the call fails
        /// at run time.
        /// </summary>
        public ProchartOrderContainer(ChartPanel chartPanel, Delegate modifyOrder)
            : base(0, 0, chartPanel)
        {
            _proccessMouseEvents = false;
            m_mouseClickListener = new OrderMouseListener(this);
            m_orderLeftClickHandler = new OrderClickHandler(this);
            m_containedOrders = new HashedSet<AbstractOrder>();
            m_chartPanel = chartPanel;
            m_lastMouseLocation = new Point(0, 0);
            m_chartPanel.AddMouseListener(m_mouseClickListener);
            m_clickHandlers = new List<ClickHandler>();
            AddClickHandler(m_orderLeftClickHandler);
            m_chartPanel.AddUserToolAction(this);
            
            System.Windows.Forms.ToolStripMenuItem miCancelOrder = new System.Windows.Forms.ToolStripMenuItem();
            miCancelOrder.Text = Utilities.My.Resources.Resources.cancelorder;
            miCancelOrder.Click += new EventHandler(this.CancelOrderToolStripMenuItem_Click);
            _cmsCancelOrder.Items.Add(miCancelOrder);

            System.Windows.Forms.ToolStripMenuItem miModifyOrder = new System.Windows.Forms.ToolStripMenuItem();
            miModifyOrder.Text = Utilities.My.Resources.Resources.modifyorder;
            miModifyOrder.Click += new EventHandler(this.ModifyOrderToolStripMenuItem_Click);
            _cmsCancelOrder.Items.Add(miModifyOrder);

            _cmsCancelOrder.ShowImageMargin = false;
            _modifyOrder = modifyOrder;
        }

        /// <summary>
        /// Both menu items act on _selectedOrder, as last set by a press, click or right-click on
        /// an order.
        /// </summary>
        private void CancelOrderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // cancel order
            _modifyOrder.DynamicInvoke(new Object[] { _selectedOrder, UpdateType.CANCEL });
        }

        private void ModifyOrderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _modifyOrder.DynamicInvoke(new Object[] { _selectedOrder, UpdateType.MODIFY });
        }

        public override bool Contains(Point p)
        {
            foreach (AbstractOrder order in m_containedOrders)
            {
                if (order.Contains(p))
                {
                    return true;
                }
            }
            return false;
        }

        protected override void DoDraw(Graphics2D g)
        {

            // Steps run in a fixed order. DetectPrimaryLineGroups reads each primary rate line's Y
            // after UpdateOrderCoordinates has run, and LayoutRateLabels comes next because it
            // shifts only labels that were left visible.
            layoutOrders();

            foreach (AbstractOrder order in m_containedOrders)
            {
                order.UpdateOrderCoordinates();
            }
            DetectPrimaryLineGroups();
            LayoutRateLabels();
            {
                // This loop does not stop at a hit, so when several orders contain the pointer,
                // the last one iterated becomes highlighted. The split cursor is set only for
                // limit orders.
                Point lastMouseLocation = GetLastMouseLocation();
                foreach (AbstractOrder order in m_containedOrders)
                {
                    if (order.Contains(lastMouseLocation))
                    {
                        //toggle cursor if modifiable
                        if (allowDnDModify(order))
                        {
                            m_chartPanel.SetCursor(new Cursor(System.Windows.Forms.Cursors.HSplit, 1));
                        }
                        if (m_highlightedOrder != order)
                        {
                            m_description = string.Empty;
                            m_highlightedOrder = order;
                        }
                    }
                }
                foreach (AbstractOrder order in m_containedOrders)
                {
                    order.UpdateHighlights();
                    order.DoDraw(g);
                }
                // Labels are drawn in a separate pass, so every order's labels paint over
                // everything drawn by all the orders' DoDraw calls.
                foreach (AbstractOrder order in m_containedOrders)
                {
                    order.DrawRateLineLabels(g);
                }
            }

            
        }


        // only show first order at a give level
        private void DetectPrimaryLineGroups()
        {
            try
            {
                // Orders are sorted by primary rate, ascending. Tiers are then formed from
                // neighbours in that order by comparing their rate-line Y values.
                IList<AbstractOrder> sortedOrders = new List<AbstractOrder>(m_containedOrders);
                Collections.Sort(sortedOrders, m_primaryRateLineOrderComparator);
                //compute threshold of overlap
                double threshold = 0;
                // threshold ends as the tallest preferred label height plus
                // DEFAULT_RATELINE_OFFSET. With heights 12 then 15 it becomes 12 + offset, then 15
                // + offset; a later 14 is not greater than 15, so it stays.
                foreach (AbstractOrder order in m_containedOrders)
                {
                    foreach (RateLineLabel label in order.GetRateLabels())
                    {
                        if (label.getPreferredSize().height > threshold - RateLineLabel.DEFAULT_RATELINE_OFFSET)
                        {
                            threshold = label.getPreferredSize().height + RateLineLabel.DEFAULT_RATELINE_OFFSET;
                        }
                    }
                }
                //store in map where key corresponds to the tier and value corresponds to the order
                MultiMap<int?, AbstractOrder> tiersToOrder = new MultiMap<int?, AbstractOrder>();
                {
                    // Each order is compared with the one just before it, not with the first order
                    // of its tier, so a chain of closely spaced orders lands in one tier. index
                    // only grows and is followed by a Put, so each tier from 0 to index holds at
                    // least one order.
                    int index = 0;
                    AbstractOrder prevOrder = null;
                    foreach (AbstractOrder order in sortedOrders)
                    {
                        // process if not the first order in the list
                        if (prevOrder != null)
                        {
                            int prevY = prevOrder.GetPrimaryRateLine().GetY();
                            int currY = order.GetPrimaryRateLine().GetY();
                            // check for overlap
                            if (obmelor.util.MathUtil.DifferenceMagntude(prevY, currY) < threshold)
                            {
                                //overlap detected
                                tiersToOrder.Put(index, order);
                            }
                            else
                            {
                                //no overlap, increment tier
                                index++;
                                tiersToOrder.Put(index, order);
                            }
                            prevOrder = order;
                        }
                        else
                        {
                            prevOrder = order;
                            tiersToOrder.Put(index, order);
                        }
                    }
                    {
                        int i = 0;
                        // loop through orders list and mark visibility
                        if (sortedOrders.Count != 0)
                        {
                            // In a tier with several orders, only the primary labels of orders
                            // under the pointer stay visible, so with no hover every label in that
                            // tier is hidden. A tier with a single order always shows its label.
                            for (i = 0; i <= index; i++)
                            {
                                // if there are more than one order at the level check the labels for hover
                                if (tiersToOrder.Get(i).Count > 1)
                                {
                                    foreach (AbstractOrder order in tiersToOrder.Get(i))
                                    {
                                        // if so, only show that label all others are hidden
                                        if (order.Contains(GetLastMouseLocation()))
                                        {
                                            order.GetPrimaryRateLineLabel().SetVisible(true);
                                        }
                                        else
                                        {
                                            order.GetPrimaryRateLineLabel().SetVisible(false);
                                        }
                                    }
                                }
                                else
                                {
                                    // otherwise always show the label
                                    if (tiersToOrder.Get(i).Count > 0)
                                    {
                                        // Takes the tier's only order.
                                        AbstractOrder order = new IteratorAdapter<AbstractOrder>(tiersToOrder.Get(i).GetEnumerator()).Next();
                                        order.GetPrimaryRateLineLabel().SetVisible(true);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                // ignore all errors
            }
        }

        private void LayoutRateLabels()
        {
            IList<RateLineLabel> allLabels = new List<RateLineLabel>();
            foreach (AbstractOrder order in m_containedOrders)
            {
                Collections.AddAll(order.GetRateLabels(), allLabels);
            }
            Collections.Sort(allLabels, m_rateLineLabelComparator);
            RateLineLabel prev = null;
            {
                // xPos starts at 10 and only grows, across all labels. The first visible label
                // stays where it is and becomes the reference for the next one.
                int xPos = 10;
                foreach (RateLineLabel label in allLabels)
                {
                    if (label.IsVisible())
                    {
                        if (prev == null)
                        {
                            prev = label;
                            continue;
                        }
                        // The corners use xPos rather than the label's own x, together with the
                        // label's y and size. They test whether the label placed at xPos would
                        // fall inside the previous visible label.
                        Point topLeft = new Point(xPos, label.GetBoundingRectangle().y);
                        Point topRight = new Point(xPos + label.GetBoundingRectangle().width, label.GetBoundingRectangle().y);
                        Point bottomLeft = new Point(xPos, label.GetBoundingRectangle().y + label.GetBoundingRectangle().height);
                        Point bottomRight = new Point(xPos + label.GetBoundingRectangle().width, label.GetBoundingRectangle().y + label.GetBoundingRectangle().height);
                        if (!string.IsNullOrEmpty(label.GetText()))
                        {
                            // Example: prev spans x 10 to 70 and y 100 to 115, and the label's
                            // top-left is (10, 108), so it lies inside prev. xPos becomes 10 + 60
                            // = 70 and the label moves to x = 70. Labels with null or empty text
                            // are never moved.
                            if (prev.GetBoundingRectangle().Contains(topLeft) ||
                                prev.GetBoundingRectangle().Contains(topRight) ||
                                prev.GetBoundingRectangle().Contains(bottomLeft) ||
                                prev.GetBoundingRectangle().Contains(bottomRight))
                            {
                                // shift x to right
                                xPos += prev.GetBoundingRectangle().width;
                                label.SetX(xPos);
                            }
                        }
                        // Every visible label becomes the reference for the next, whether or not
                        // it was moved.
                        prev = label;
                    }
                }
            }
        }

        /// <summary>
        /// Reference equality, matching the identity-based GetHashCode below, so a container is
        /// equal only to itself.
        /// </summary>
        public override bool Equals(object o)
        {
            return this == o;
        }

        protected override string GenerateDescription()
        {
            if (m_highlightedOrder != null)
            {
                return m_highlightedOrder.GetPrimaryRateLineLabelText();
            }
            return string.Empty;
        }

        /// <summary>
        /// The ID is the identity hash code widened to long.
        /// </summary>
        public override long GetID()
        {
            return GetHashCode();
        }

        public override int GetHashCode()
        {
            return HashCodeUtil.IdentityHashCode(this);
        }

        public override void Highlight(Graphics g)
        {
        }

        public override void LaunchConfigurationDialog()
        {
        }
      
        public AbstractOrder GetHighlightedOrder()
        {
            return m_highlightedOrder;
        }

        public void SetHighlightedOrder(AbstractOrder highlightedOrder)
        {
            this.m_highlightedOrder = highlightedOrder;
        }

        /// <summary>
        /// Adding an order that is already in the set leaves the set unchanged but still redraws.
        /// </summary>
        public void AddOrder(AbstractOrder order)
        {
            m_containedOrders.Add(order);
            m_chartPanel.RedrawChart();
        }

        /// <summary>
        /// Redraws only when the order was actually present.
        /// </summary>
        public bool RemoveOrder(AbstractOrder order)
        {
            bool removed = m_containedOrders.Remove(order);
            if (removed)
            {
                m_chartPanel.RedrawChart();
            }
            return removed;
        }

        /// <summary>
        /// Reacts only to popup-trigger presses and forwards each one to every registered
        /// ClickHandler in registration order.
        /// </summary>
        public class OrderMouseListener : MouseAdapter
        {
            private readonly ProchartOrderContainer _outer;

            public OrderMouseListener(ProchartOrderContainer outer)
            {
                _outer = outer;
            }

            public override void MousePressed(MouseEvent e)
            {
                if (e.IsPopupTrigger())
                {
                    foreach (ClickHandler handler in _outer.m_clickHandlers)
                    {
                        handler.HandleRightClick(e);
                    }
                }
            }

            public override void MouseReleased(MouseEvent e)
            {
                // do nothing
            }
        }

        public sealed class OrderClickHandler : ClickHandler
        {
            private readonly ProchartOrderContainer _outer;

            public OrderClickHandler(ProchartOrderContainer outer)
            {
                _outer = outer;
            }

            /// <summary>
            /// Only the first order containing the point handles the click. The return ends the
            /// loop whether or not a redraw was requested.
            /// </summary>
            public void HandleLeftClick(MouseEvent e)
            {
                foreach (AbstractOrder order in _outer.m_containedOrders)
                {
                    if (order.Contains(e.GetPoint()))
                    {
                        order.HandleClick(e);
                        if (order.IsRedrawRequired())
                        {
                            _outer.RequestProchartRedraw();
                        }
                        return;
                    }
                }
            }

            /// <summary>
            /// Unlike the left-click path, this loop does not stop at a hit. Each order containing
            /// the point becomes _selectedOrder in turn and the menu is shown each time, so the
            /// last one wins. A redraw is requested for any order that reports one, hit or not.
            /// </summary>
            public void HandleRightClick(MouseEvent e)
            {
                foreach (AbstractOrder order in _outer.m_containedOrders)
                {
                    if (order.Contains(e.GetPoint()))
                    {
                        // mark as selected order
                        _outer._selectedOrder = order;
                        _outer._cmsCancelOrder.Show(_outer.m_chartPanel.netControl, e.GetX(), e.GetY());
                    }

                    if (order.IsRedrawRequired())
                    {
                        _outer.RequestProchartRedraw();
                    }
                }
            }
        }

        /// <summary>
        /// The sign is reversed, so larger rate-line Y values sort first.
        /// </summary>
        public sealed class RateLineLabelComparator : IComparer<RateLineLabel>
        {
            public int Compare(RateLineLabel o1, RateLineLabel o2)
            {
                return -1 * o1.GetRateLine().GetY().CompareTo(o2.GetRateLine().GetY());
            }
        }

        /// <summary>
        /// Ascending by primary rate.
        /// </summary>
        public sealed class PrimaryRateLineOrderComparator : IComparer<AbstractOrder>
        {
            public int Compare(AbstractOrder o1, AbstractOrder o2)
            {
                return o1.GetPrimaryRate().CompareTo(o2.GetPrimaryRate());
            }
        }

        /// <summary>
        /// Expands only the first unexpanded Expandable order under the pointer and marks every
        /// other Expandable as not user-expanded. If the pointer is over no such order, including
        /// an order that is already expanded, all states stay as they were.
        /// </summary>
        private void UpdateOrderExpandedStates()
        {
            Expandable toExpand = null;
            foreach (AbstractOrder order in m_containedOrders)
            {
                if (order.Contains(GetLastMouseLocation()) && order is Expandable)
                {
                    Expandable expand = (Expandable)order;
                    if (!expand.IsExpanded())
                    {
                        if (toExpand == null)
                        {
                            toExpand = expand;
                            break;
                        }
                    }
                }
            }
            if (toExpand != null)
            {
                foreach (AbstractOrder order in m_containedOrders)
                {
                    if (order is Expandable)
                    {
                        Expandable expand = (Expandable)order;
                        expand.SetUserExpanded(order == toExpand);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first order in set iteration that contains p, or null.
        /// </summary>
        public AbstractOrder GetOrderAtPoint(Point p)
        {
            foreach (AbstractOrder order in m_containedOrders)
            {
                if (order.Contains(p))
                {
                    return order;
                }
            }
            return null;
        }

        public bool IsChartMenuVisible()
        {
            return m_chart.menuVisible;
        }

        public void AddClickHandler(ClickHandler handler)
        {
            m_clickHandlers.Add(handler);
        }

        /// <summary>
        /// Removes a single occurrence. Because of the Contains check, a handler that is not
        /// registered is simply ignored.
        /// </summary>
        public void RemoveClickHandler(ClickHandler handler)
        {
            if (m_clickHandlers.Contains(handler))
            {
                m_clickHandlers.Remove(handler);
            }
        }

        public int GetChartHeight()
        {
            return m_chartPanel.GetHeight();
        }

        public Color primaryBuyRateLineColor
        {
            get
            {
                return m_chartPanel.styleConstants.upColor;
            }
        }

        public Color primarySellRateLineColor
        {
            get
            {
                return m_chartPanel.styleConstants.downColor;
            }
        }

        public Color backgroundColor
        {
            get
            {
                return m_chartPanel.styleConstants.backgroundColor;
            }
        }
      
        public Point GetLastMouseLocation()
        {
            return m_lastMouseLocation;
        }

        // force a redraw
        private void RequestProchartRedraw()
        {
            // Every redraw request in this class goes through the panel's RedrawChart.
            m_chartPanel.RedrawChart();
        }

        /// <summary>
        /// Only x comes from the window edge; y stays 0. The same holds for CalculateRightEdge.
        /// </summary>
        public Point CalculateLeftEdge()
        {
            Point p = new Point(0, 0);
            p.x = m_innerChart.GetWindow(m_window).GetLeftEdge();
            return p;
        }

        public Point CalculateRightEdge()
        {
            Point p = new Point(0, 0);
            p.x = m_innerChart.GetWindow(m_window).GetRightEdge();
            return p;
        }

        /// <summary>
        /// Unlike the left and right edges, these start from GetAnchorLocation and replace only y.
        /// </summary>
        public Point GetTopEdge()
        {
            Point p = GetAnchorLocation();
            p.y = m_innerChart.GetWindow(m_window).GetTopEdge();
            return p;
        }

        public Point GetBottomEdge()
        {
            Point p = GetAnchorLocation();
            p.y = m_innerChart.GetWindow(m_window).GetBottomEdge();
            return p;
        }

        /// <summary>
        /// Makes the base transform reachable from outside. ProcessMouseDrag also uses it.
        /// </summary>
        public GeometryTransform GetTransform()
        {
            return base.GetTransform();
        }

        /// <summary>
        /// Subtracts the zone's UTC offset for that date. A time of 12:00 in a zone at +2 hours
        /// becomes 10:00, and one in a zone at -5 hours becomes 17:00; a null zone means the
        /// machine's current zone.
        /// </summary>
        public static DateTime fudgeDateToFakeGMT(DateTime date, TimeZone localTimeZone)
        {
            if (localTimeZone == null)
            {
                localTimeZone = TimeZone.CurrentTimeZone;
            }
            date -= localTimeZone.GetUtcOffset(date);
            return date;
        }

        // MouseActionProcessor Implementation
        // ------------------------------------------------------------------------

        void MouseActionProcessor.SetChartPanel(ChartPanel p)
        {
        }

        /// <summary>
        /// A press on an order selects it, arms dragging and returns PROCESSED. A press elsewhere
        /// disarms dragging but leaves _selectedOrder as it was, so that order cannot be dragged.
        /// </summary>
        int MouseActionProcessor.ProcessMousePress(MouseEvent e)
        {
            foreach (AbstractOrder order in m_containedOrders)
            {
                if (order.Contains(e.GetPoint()))
                {
                    // flag to process mouse events - drag & drop
                    _proccessMouseEvents = true;
                    // keep reference to selected order
                    _selectedOrder = order;
                    // Pairs with the HoverOrder(null) call in ProcessMouseRelease.
                    _selectedOrder.HoverOrder(e.GetPoint());
                    return MouseActionProcessor_Constants.PROCESSED;
                }
            }
            // flag to not process mouse events
            _proccessMouseEvents = false;
            return MouseActionProcessor_Constants.MOVE;
        }

        /// <summary>
        /// Shows the menu for each order containing the click, and the last such order ends up
        /// selected. It then requests a redraw for any order that reports it needs one.
        /// </summary>
        int MouseActionProcessor.ProcessMouseClick(MouseEvent e)
        {
            foreach (AbstractOrder order in m_containedOrders)
            {
                if (order.Contains(e.GetPoint()))
                {
                    // mark as selected order
                    _selectedOrder = order;
                    _cmsCancelOrder.Show(m_chartPanel.netControl, e.GetX(), e.GetY());
                }

                if (order.IsRedrawRequired())
                {
                    RequestProchartRedraw();
                }
            }
            return MouseActionProcessor_Constants.MOVE;
        }

        /// <summary>
        /// Only limit orders are moved. With no selection, or with another order type, this returns
        /// MOVE; otherwise it returns PROCESSED even when dragging is not armed.
        /// </summary>
        int MouseActionProcessor.ProcessMouseDrag(MouseEvent e)
        {
            // check for selected order
            if (_selectedOrder == null)
            {
                return MouseActionProcessor_Constants.MOVE;
            }
            // check if order can be modified
            if (!allowDnDModify(_selectedOrder))
            {
                return MouseActionProcessor_Constants.MOVE;
            }
            
            // check for drag & drop flag
            if (_proccessMouseEvents)
            {
                GeometryTransform transform = GetTransform();
                transform.YValue(m_chartPanel.innerChart.GetGlobals().GetMaxY()-e.GetY());
                _selectedOrder.SetYVal(m_chartPanel.innerChart.GetGlobals().GetMaxY(), e.GetPoint());
                m_chartPanel.RedrawChart();
            }
            return MouseActionProcessor_Constants.PROCESSED;
        }

        /// <summary>
        /// Expansion states are updated for the new point before any order is asked whether it
        /// needs a redraw.
        /// </summary>
        int MouseActionProcessor.ProcessMouseMove(MouseEvent e)
        {
            m_lastMouseLocation = e.GetPoint();
            UpdateOrderExpandedStates();
            foreach (AbstractOrder order in m_containedOrders)
            {
                if (order.IsRedrawRequired())
                {
                    RequestProchartRedraw();
                }
            }
            return MouseActionProcessor_Constants.MOVE;
        }

        /// <summary>
        /// Returns MOVE if nothing has been selected yet. Otherwise the order is deactivated and
        /// FINISHED is returned.
        /// </summary>
        int MouseActionProcessor.ProcessMouseRelease(MouseEvent e)
        {
            if(_selectedOrder==null)
            {
                return MouseActionProcessor_Constants.MOVE;
            }

            // hover order to de-activate the order
            _selectedOrder.HoverOrder(null);


            // PRICE is sent only when a press armed dragging, the order reports a changed price,
            // and it is a limit order. Neither the flag nor _selectedOrder is reset here.
            if (_proccessMouseEvents && 
                _selectedOrder.HasPriceChanged() &&
                allowDnDModify(_selectedOrder))
            {
                _modifyOrder.DynamicInvoke(new Object[] { _selectedOrder, UpdateType.PRICE });
            }
            return MouseActionProcessor_Constants.FINISHED;
        }

        /// <summary>
        /// Returns false for null and for any type other than LIMIT.
        /// </summary>
        private static bool allowDnDModify(AbstractOrder order)
        {
            // sanity check
            bool result = false;
            if (order != null)
            {
                OrderInfo_Constants.OrderType type = order.GetOrderType();
                result = (type == OrderInfo_Constants.OrderType.LIMIT);
            }
            return result;
        }
        public string GetDescription()
        {
            return m_description;
        }

        /// <summary>
        /// Marker right-edge offsets start at 20 and step by 30 in set iteration order, so three
        /// orders get 20, 50 and 80.
        /// </summary>
        private void layoutOrders()
        {
            int xOffset = 20;
            foreach (AbstractOrder order in m_containedOrders)
            {
                order.SetOrderMarkerRightEdgeOffset(xOffset);
                xOffset += 30;
            }
        }
    }
    
}
