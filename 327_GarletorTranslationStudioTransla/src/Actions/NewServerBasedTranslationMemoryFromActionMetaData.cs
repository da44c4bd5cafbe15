/*
 * Describes the command-bar button for NewServerBasedTranslationMemoryFromAction: a small, visible
 * entry in the Studio site TranslationMemoryManagerView, filed under TM management. The platform
 * reads these constant properties and uses ActionType to know which class to run.
 */
using System.Collections.Generic;
using System.Drawing;

using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
	internal class NewServerBasedTranslationMemoryFromActionMetaData : IActionMetaData
	{
		public string Id
		{
			// The NewServerBasedTranslationMemoryFromAction2 entry reuses this entry's text,
			// tooltip and icon, so only the id and the action class tell the two apart.
			get { return "NewServerBasedTranslationMemoryFromAction"; }
		}

		public string Text
		{
			get { return StringResources.NewServerBasedTranslationMemoryFromAction_Text; }
		}

		public string TooltipText
		{
			get { return StringResources.NewServerBasedTranslationMemoryFromAction_ToolTip; }
		}

		public Icon Icon
		{
			get { return ImageResources.NewTranslationMemoryAction; }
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
			// Users can't rebind this shortcut.
			get { return false; }
		}

		public bool VisibleToUsers
		{
			get { return true; }
		}

		public System.Type ActionType
		{
			get { return typeof(NewServerBasedTranslationMemoryFromAction); }
		}

		public IEnumerable<IActionLocation> Locations
		{
			// Builds a new empty list on every read, so no locations are declared beyond the
			// target site.
			get { return new List<IActionLocation>(); }
		}
	}
}
