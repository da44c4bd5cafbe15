/*
 * Base attribute for command bar items that adds placement data to the plugin framework's
 * extension attribute. It records the kind of command bar site an item targets, an optional site
 * id and a display size.
 */
using Garletor.Core.PluginFramework;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Desktop.Platform.CommandBars
{
	/// <summary>
	/// Abstract base class for command bar items such as actions.
	/// </summary>
	public abstract class AbstractCommandBarItemAttribute : ExtensionAttribute
	{
		protected AbstractCommandBarItemAttribute()
		{
		}

		protected AbstractCommandBarItemAttribute(
			string id,
			string name,
			string description,
			PluginTargetCommandBarSiteType targetCommandBarSiteType)
			: base(id, name, description)
		{
			TargetCommandBarSiteType = targetCommandBarSiteType;
		}

		public PluginTargetCommandBarSiteType TargetCommandBarSiteType { get; set; }

		/// <summary>
		/// Empty by default, so the id is never null unless a caller assigns null.
		/// </summary>
		public string TargetCommandBarSiteId { get; set; } = string.Empty;

		public Garletor.Platform.Interfaces.CommandBars.ActionSize Size { get; set; }
	}
}
