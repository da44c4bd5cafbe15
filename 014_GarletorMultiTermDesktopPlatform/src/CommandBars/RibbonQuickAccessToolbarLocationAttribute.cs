using System;
using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;

namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
	/// <summary>
	/// Places a command bar item on the ribbon's quick access toolbar, before or after a named item.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RibbonQuickAccessToolbarLocationAttribute : AbstractCommandBarItemLocationAttribute
	{
		public RibbonQuickAccessToolbarLocationAttribute()
		{
		}
	}
}
