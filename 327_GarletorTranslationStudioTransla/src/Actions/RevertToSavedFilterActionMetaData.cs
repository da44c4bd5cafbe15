/*
 * Describes the small command-bar button for RevertToSavedFilterAction in the Studio site
 * TranslationMemoryManagerView. It uses the revert-to-saved-filter icon, falls under TM
 * management, and lets users change its shortcut.
 */
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
	internal class RevertToSavedFilterActionMetaData : IActionMetaData
	{
		public string Id
		{
			// Unlike the other ids here, this one carries a Maintenance_ prefix, the same prefix
			// used by its text and tooltip resource names.
			get { return "Maintenance_RevertToSavedFilterAction"; }
		}

		public string Text
		{
			get { return StringResources.Maintenance_RevertToSavedFilterAction_Text; }
		}

		public string TooltipText
		{
			get { return StringResources.Maintenance_RevertToSavedFilterAction_ToolTip; }
		}

		public Icon Icon
		{
			get { return ImageResources.RevertToSavedFilter; }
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
			get { return true; }
		}

		public bool VisibleToUsers
		{
			get { return true; }
		}

		public System.Type ActionType
		{
			get { return typeof(RevertToSavedFilterAction); }
		}

		public IEnumerable<IActionLocation> Locations
		{
			// Returns a new empty list, so the button has no locations beyond its target site.
			get { return new List<IActionLocation>(); }
		}
	}
}
