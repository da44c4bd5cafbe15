// Stand-in for Infragistics' Infragistics.Win.UltraWinTabs: the tab settings and the UI elements of a tab
// strip (header area, tab row, tab items, scroll buttons).
namespace Infragistics.Win.UltraWinTabs
{
	public enum TabOrientation { Default, TopLeft, BottomLeft }

	public enum TabScrollButtons { Default, Dynamic, OnRightBottom }

	public class TabHeaderAreaUIElement : UIElement
	{
		public TabHeaderAreaUIElement(UIElement parent) : base(parent)
		{
		}
	}

	public class TabRowUIElement : UIElement
	{
		public TabRowUIElement(UIElement parent) : base(parent)
		{
		}
	}

	public class TabItemUIElement : UIElement
	{
		public TabItemUIElement(UIElement parent, bool vertical) : base(parent)
		{
			Vertical = vertical;
		}

		/// <summary>Whether the tab is laid out vertically (tabs on the left or right).</summary>
		public bool Vertical { get; }
	}

	public class TabScrollButtonUIElement : ButtonUIElementBase
	{
		public TabScrollButtonUIElement(UIElement parent) : base(parent)
		{
		}
	}
}
