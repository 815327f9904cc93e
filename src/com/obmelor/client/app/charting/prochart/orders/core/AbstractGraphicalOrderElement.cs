/*
 * Base class for chart elements that keep a visibility flag and a three-state highlight mode and
 * pick their drawing color from that mode. The public Contains and Draw check visibility first and
 * only then call the subclass's ContainsImpl or DrawImpl, while Contains(p, true) hit-tests hidden
 * elements too. SetHighlighted, SetSecondaryHighlighted and SetHighlightMode all write the same
 * single mode field, so whichever runs last wins. GetColor turns that mode into the default,
 * highlight or secondary color for subclasses to paint with.
 */
namespace obmelor.client.app.charting.prochart.orders.core
{
	public abstract class AbstractGraphicalOrderElement : obmelor.client.app.charting.prochart.orders.core.GraphicalOrderElement
	{
		public abstract bool ContainsImpl(net.awt.Point p);
		public abstract void DrawImpl(net.awt.Graphics2D g);
		/// <summary>
		/// With only two colors, the highlight color also serves as the secondary color, so a
		/// secondary highlight looks the same as a primary one.
		/// </summary>
		public AbstractGraphicalOrderElement(net.awt.Color defaultColor, net.awt.Color highlightColor) : this(defaultColor, highlightColor, highlightColor)
		{
		}
		/// <summary>
		/// Starts as NONE, the enum's zero value, so a new element is not highlighted.
		/// </summary>
		private obmelor.client.app.charting.prochart.orders.core.AbstractGraphicalOrderElement.Highlight m_highlightMode;
		private net.awt.Color m_defaultColor;
		private net.awt.Color m_highlightColor;
		private net.awt.Color m_secondaryHighlightColor;
		/// <summary>
		/// Elements start visible, so Draw and Contains work before SetVisible is ever called.
		/// </summary>
		private bool m_isVisible = true;
		public AbstractGraphicalOrderElement(net.awt.Color defaultColor, net.awt.Color highlightColor, net.awt.Color secondaryHighlightColor)
		{
			m_defaultColor = defaultColor;
			m_highlightColor = highlightColor;
			m_secondaryHighlightColor = secondaryHighlightColor;
		}
		public virtual bool Contains(net.awt.Point p)
		{
			return Contains(p, false);
		}
		public bool Contains(net.awt.Point p, bool ignoreVisiblility)
		{
			// Because of the short-circuit, ContainsImpl is not called at all for a hidden element
			// unless ignoreVisiblility is true.
			return (IsVisible() || ignoreVisiblility) && ContainsImpl(p);
		}
		public virtual void Draw(net.awt.Graphics2D g)
		{
			if (IsVisible())
			{
				DrawImpl(g);
			}
		}
		/// <summary>
		/// <p>Indicates if an element is to have a highlight, if any</p>.
		/// </summary>
		public virtual bool IsHighlighted()
		{
			return !(m_highlightMode == AbstractGraphicalOrderElement.Highlight.NONE);
		}
		public virtual void SetHighlighted(bool isHighlighted)
		{
			if (isHighlighted)
			{
				m_highlightMode = AbstractGraphicalOrderElement.Highlight.PRIMARY;
			}
			else
			{
				m_highlightMode = AbstractGraphicalOrderElement.Highlight.NONE;
			}
		}
		/// <summary>
		/// Passing false sets NONE whatever the current mode is, so it also removes a primary
		/// highlight.
		/// </summary>
		public virtual void SetSecondaryHighlighted(bool isSecondaryHighlighted)
		{
			if (isSecondaryHighlighted)
			{
				m_highlightMode = AbstractGraphicalOrderElement.Highlight.SECONDARY;
			}
			else
			{
				m_highlightMode = AbstractGraphicalOrderElement.Highlight.NONE;
			}
		}
		public virtual bool IsPrimaryHighlighted()
		{
			return m_highlightMode == AbstractGraphicalOrderElement.Highlight.PRIMARY;
		}
		public virtual bool IsSecondaryHighlighted()
		{
			return m_highlightMode == AbstractGraphicalOrderElement.Highlight.SECONDARY;
		}
		public net.awt.Color GetDefaultColor()
		{
			return m_defaultColor;
		}
		public void SetDefaultColor(net.awt.Color color)
		{
			m_defaultColor = color;
		}
		public net.awt.Color GetHighlightColor()
		{
			return m_highlightColor;
		}
		public void SetHighlightColor(net.awt.Color highlightColor)
		{
			m_highlightColor = highlightColor;
		}
		public obmelor.client.app.charting.prochart.orders.core.AbstractGraphicalOrderElement.Highlight GetHighlightMode()
		{
			return m_highlightMode;
		}
		public void SetHighlightMode(obmelor.client.app.charting.prochart.orders.core.AbstractGraphicalOrderElement.Highlight highlightMode)
		{
			m_highlightMode = highlightMode;
		}
		public net.awt.Color GetSecondaryHighlightColor()
		{
			return m_secondaryHighlightColor;
		}
		public void SetSecondaryHighlightColor(net.awt.Color secondaryHighlightColor)
		{
			m_secondaryHighlightColor = secondaryHighlightColor;
		}
		/// <summary>
		/// With mode SECONDARY this returns the secondary color, and with NONE it returns the
		/// default color. With the two-color constructor, PRIMARY and SECONDARY give the same
		/// color.
		/// </summary>
		public net.awt.Color GetColor()
		{
			switch (GetHighlightMode())
			{
				case AbstractGraphicalOrderElement.Highlight.PRIMARY:
				{
					return GetHighlightColor();
				}

				case AbstractGraphicalOrderElement.Highlight.SECONDARY:
				{
					return GetSecondaryHighlightColor();
				}

				default:
				{
					return GetDefaultColor();
				}

			}
		}
		/// <summary>
		/// Nothing in this class reads this value; it is only stored and returned.
		/// </summary>
		private net.awt.Color _backgroundColor;
		public void SetBackgroundColor(net.awt.Color value)
		{
			_backgroundColor = value;
		}
		public net.awt.Color GetBackgroundColor()
		{
			return _backgroundColor;
		}
		public virtual bool IsVisible()
		{
			return m_isVisible;
		}
		public virtual void SetVisible(bool isVisible)
		{
			m_isVisible = isVisible;
		}
		public enum Highlight
		{
			NONE,
			PRIMARY,
			SECONDARY
		}
	}
}
