/*
 * Removes the explorer bar's navigation overflow quick-customise button. When that element is
 * about to create its children, it is detached from its parent and disposed, and returning true
 * skips creating its children.
 */
using System.Collections.Generic;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinExplorerBar;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
	class ExplorerBarCreationFilter : IUIElementCreationFilter
	{
		#region IUIElementCreationFilter Members

		public void AfterCreateChildElements(UIElement parent)
		{
		}

		public bool BeforeCreateChildElements(UIElement parent)
		{
			if (parent is NavigationOverflowQuickCustomizeButtonUIElement)
			{
				parent.Parent.ChildElements.Remove(parent);
				parent.Dispose();
				return true;
			}

			return false;
		}
		#endregion
	}
}
