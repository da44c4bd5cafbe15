/*
 * Declares the small command-bar button for RefreshServerBasedTranslationMemoryAction, shown with
 * the refresh icon and localized text and tooltip in the Studio site TranslationMemoryManagerView.
 * It falls under the TM management category and its shortcut can be rebound.
 */
using System.Collections.Generic;
using System.Drawing;

using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
	internal class RefreshServerBasedTranslationMemoryActionMetaData : IActionMetaData
	{
		public string Id
		{
			// The id matches the action class name, which ActionType also names.
			get { return "RefreshServerBasedTranslationMemoryAction"; }
		}

		public string Text
		{
			get { return StringResources.RefreshServerBasedTranslationMemoryAction_Text; }
		}

		public string TooltipText
		{
			get { return StringResources.RefreshServerBasedTranslationMemoryAction_ToolTip; }
		}

		public Icon Icon
		{
			get { return ImageResources.Refresh; }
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
			get { return typeof(RefreshServerBasedTranslationMemoryAction); }
		}

		public IEnumerable<IActionLocation> Locations
		{
			// A new empty list on each read, so the entry declares no locations beyond its target
			// site.
			get { return new List<IActionLocation>(); }
		}
	}
}
