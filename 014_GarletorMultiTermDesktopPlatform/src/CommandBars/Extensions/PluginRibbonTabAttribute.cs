using System;
using Garletor.Core.PluginFramework;

namespace Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions
{
	/// <summary>
	/// Declares a ribbon tab that a plug-in adds to the main window.
	/// </summary>
	[ExtensionPointInfo("Ribbon tabs", ExtensionPointBehavior.Static)]
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class PluginRibbonTabAttribute : AbstractCommandBarItemAttribute
	{
		public PluginRibbonTabAttribute()
		{
		}

		public PluginRibbonTabAttribute(string id, string name, string description, PluginTargetCommandBarSiteType targetCommandBarSiteType)
			: base(id, name, description, targetCommandBarSiteType)
		{
		}
	}
}
