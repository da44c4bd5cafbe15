/*
 * Declares the command-bar button that starts OpenMaintenanceSessionAction: small size,
 * maintenance icon, localized text and tooltip, placed in the Studio site
 * TranslationMemoryManagerView under TM management.
 */
using System.Collections.Generic;
using System.Drawing;

using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
	internal class OpenMaintenanceSessionActionMetaData : IActionMetaData
	{
		public string Id
		{
			get { return "OpenMaintenanceSessionAction"; }
		}

		public string Text
		{
			get { return StringResources.OpenMaintenanceSessionAction_Text; }
		}

		public string TooltipText
		{
			get { return StringResources.OpenMaintenanceSessionAction_ToolTip; }
		}

		public Icon Icon
		{
			get { return ImageResources.Maintenance;	}
		}

		public ActionSize Size
		{
			get { return ActionSize.BarSizeSmall; }
		}

		public PluginTargetCommandBarSiteType TargetCommandBarSiteType
		{
			get { return PluginTargetCommandBarSiteType.Studio; }
		}

		public string TargetCommandBarSiteId
		{
			get { return "TranslationMemoryManagerView"; }
		}

		public string Category
		{
			get { return StringResources.Category_TMManagement; }
		}

		public bool CanChangeShortcut
		{
			// Users may rebind this shortcut, unlike the two new server-based translation memory
			// entries, which return false.
			get { return true; }
		}

		public bool VisibleToUsers
		{
			get { return true; }
		}

		public System.Type ActionType
		{
			get { return typeof(OpenMaintenanceSessionAction); }
		}

		public IEnumerable<IActionLocation> Locations
		{
			// Returns a new empty list on each call, so the entry declares no locations beyond its
			// target site.
			get { return new List<IActionLocation>(); }
		}
	}
}
