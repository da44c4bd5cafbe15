using System;
using Garletor.Core.PluginFramework;

namespace Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions
{
	/// <summary>
	/// Declares a menu that a plug-in adds to a menu bar or context menu.
	/// </summary>
	[ExtensionPointInfo("Menus", ExtensionPointBehavior.Static)]
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class PluginMenuAttribute : AbstractCommandBarItemAttribute
	{
		public PluginMenuAttribute()
		{
		}

		public PluginMenuAttribute(string id, string name, string description, PluginTargetCommandBarSiteType targetCommandBarSiteType)
			: base(id, name, description, targetCommandBarSiteType)
		{
		}
	}
}
