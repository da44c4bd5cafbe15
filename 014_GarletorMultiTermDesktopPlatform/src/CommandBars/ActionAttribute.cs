using System;
using Garletor.Core.PluginFramework;

namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
	/// <summary>
	/// Declares an action: its id, text, icon, size, command bar site and the category it is listed under.
	/// </summary>
	[ExtensionPointInfo("Actions", ExtensionPointBehavior.Static)]
	[AttributeUsage(AttributeTargets.Class)]
	public class ActionAttribute : AbstractCommandBarItemAttribute
	{
		public ActionAttribute()
		{
		}

		public ActionAttribute(string id, string name, string description, PluginTargetCommandBarSiteType targetCommandBarSiteType)
			: base(id, name, description, targetCommandBarSiteType)
		{
		}

		/// <summary>
		/// The category the action is listed under in the keyboard shortcuts settings.
		/// </summary>
		[PluginResource]
		public string Category { get; set; }

		/// <summary>
		/// False for an action whose shortcut the user cannot change.
		/// </summary>
		public bool CanChangeShortcut { get; set; } = true;

		/// <summary>
		/// False for an action that is not listed to the user.
		/// </summary>
		public bool VisibleToUsers { get; set; } = true;
	}
}
