using System;
using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;

namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
	/// <summary>
	/// Places a command bar item on the toolbar at the right of the ribbon's tab row, before or after a named item.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RibbonRightSideTabItemsToolbarLocationAttribute : AbstractCommandBarItemLocationAttribute
	{
		public RibbonRightSideTabItemsToolbarLocationAttribute()
		{
		}
	}
}
