using System;
using Garletor.Core.PluginFramework;

namespace Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions
{
	/// <summary>
	/// Defines a new PluginPopupControlContainer extension point.
	///</summary>
	[ExtensionPointInfo("Menus")]
	[AttributeUsage(AttributeTargets.Class)]
	public class PluginPopupControlContainerAttribute : AbstractCommandBarItemAttribute
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public PluginPopupControlContainerAttribute()
		{ 
		}

		/// <summary>
		/// Construct a new <see cref="PluginPopupControlContainerAttribute"/> with specified unique identifier, name and targeted site type.
		/// </summary>
		/// <param name="id">Unique identifier for the plugin.</param>
		/// <param name="name">Localizable plugin name.</param>
		/// <param name="description">Localizable plugin description.</param>
		/// <param name="targetCommandBarSiteType">The type of Site the command bar plugin targets.</param>
		public PluginPopupControlContainerAttribute(string id, string name, string description, PluginTargetCommandBarSiteType targetCommandBarSiteType)
			: base(id, name, description, targetCommandBarSiteType)
		{}
	}
}
