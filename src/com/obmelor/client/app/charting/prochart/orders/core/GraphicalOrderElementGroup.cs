/*
 * A composite that treats a list of graphical order elements as one element. Query methods (point
 * hit-test, visibility, each highlight state) return true as soon as any member does, and setters
 * pass the same value to every member. An empty group contains no point, is not visible and is not
 * highlighted. The collection constructor copies the given elements into its own list, so later
 * changes to the source collection do not affect the group.
 */
namespace obmelor.client.app.charting.prochart.orders.core
{
	public class GraphicalOrderElementGroup : obmelor.client.app.charting.prochart.orders.core.GraphicalOrderElement
	{
		private System.Collections.Generic.IList<obmelor.client.app.charting.prochart.orders.core.GraphicalOrderElement> m_elements;
		public GraphicalOrderElementGroup()
		{
			m_elements = new System.Collections.Generic.List<obmelor.client.app.charting.prochart.orders.core.GraphicalOrderElement>();
		}
		public GraphicalOrderElementGroup(System.Collections.Generic.ICollection<obmelor.client.app.charting.prochart.orders.core.GraphicalOrderElement> elements)
		{
			m_elements = new System.Collections.Generic.List<obmelor.client.app.charting.prochart.orders.core.GraphicalOrderElement>(elements);
		}
		/// <summary>
		/// Returns at the first member that contains the point, checking in list order.
		/// </summary>
		public virtual bool Contains(net.awt.Point p)
		{
			foreach (obmelor.client.app.charting.prochart.orders.core.GraphicalOrderElement element in m_elements)
			{
				if (element.Contains(p))
				{
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Members are drawn in insertion order, so later-added elements paint over earlier ones.
		/// </summary>
		public virtual void Draw(net.awt.Graphics2D g)
		{
			foreach (obmelor.client.app.charting.prochart.orders.core.GraphicalOrderElement element in m_elements)
			{
				element.Draw(g);
			}
		}
		/// <summary>
		/// One visible member is enough, so a partly hidden group still reports itself as visible.
		/// </summary>
		public virtual bool IsVisible()
		{
			foreach (obmelor.client.app.charting.prochart.orders.core.GraphicalOrderElement element in m_elements)
			{
				if (element.IsVisible())
				{
					return true;
				}
			}
			return false;
		}
		public virtual void SetVisible(bool isVisible)
		{
			foreach (obmelor.client.app.charting.prochart.orders.core.GraphicalOrderElement element in m_elements)
			{
				element.SetVisible(isVisible);
			}
		}
		public void Add(obmelor.client.app.charting.prochart.orders.core.GraphicalOrderElement element)
		{
			ILOG.J2CsMapping.Collections.Generics.Collections.Add(m_elements, element);
		}
		public bool Remove(obmelor.client.app.charting.prochart.orders.core.GraphicalOrderElement element)
		{
			return ILOG.J2CsMapping.Collections.Generics.Collections.Remove(m_elements, element);
		}
		/// <summary>
		/// Checks whether the element is a member of the list, unlike the Point overload, which is
		/// a hit-test.
		/// </summary>
		public bool Contains(obmelor.client.app.charting.prochart.orders.core.GraphicalOrderElement element)
		{
			return m_elements.Contains(element);
		}
		public virtual bool IsHighlighted()
		{
			foreach (obmelor.client.app.charting.prochart.orders.core.GraphicalOrderElement element in m_elements)
			{
				if (element.IsHighlighted())
				{
					return true;
				}
			}
			return false;
		}
		public virtual bool IsPrimaryHighlighted()
		{
			foreach (obmelor.client.app.charting.prochart.orders.core.GraphicalOrderElement element in m_elements)
			{
				if (element.IsPrimaryHighlighted())
				{
					return true;
				}
			}
			return false;
		}
		public virtual bool IsSecondaryHighlighted()
		{
			foreach (obmelor.client.app.charting.prochart.orders.core.GraphicalOrderElement element in m_elements)
			{
				if (element.IsSecondaryHighlighted())
				{
					return true;
				}
			}
			return false;
		}
		public virtual void SetHighlighted(bool isHighlighted)
		{
			foreach (obmelor.client.app.charting.prochart.orders.core.GraphicalOrderElement element in m_elements)
			{
				element.SetHighlighted(isHighlighted);
			}
		}
		/// <summary>
		/// For members derived from AbstractGraphicalOrderElement, passing false clears a primary
		/// highlight as well.
		/// </summary>
		public virtual void SetSecondaryHighlighted(bool isSecondaryHighlighted)
		{
			foreach (obmelor.client.app.charting.prochart.orders.core.GraphicalOrderElement element in m_elements)
			{
				element.SetSecondaryHighlighted(isSecondaryHighlighted);
			}
		}
	}
}
