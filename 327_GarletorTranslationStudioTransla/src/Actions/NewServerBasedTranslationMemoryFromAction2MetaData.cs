/*
 * Registers the command-bar entry that runs NewServerBasedTranslationMemoryFromAction2 as a small
 * button in the Studio site TranslationMemoryManagerView, under the TM management category. Every
 * property returns a constant or a localized string or image resource, so the entry never changes
 * at run time.
 */
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
	internal class NewServerBasedTranslationMemoryFromAction2MetaData : IActionMetaData
	{
		public string Id
		{
			// Only this id and ActionType set this entry apart from
			// NewServerBasedTranslationMemoryFromActionMetaData; text, tooltip and icon use the
			// same resources, so users see the same label.
			get { return "NewServerBasedTranslationMemoryFromAction2"; }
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
			// The shortcut is fixed here and in the other new-from entry, while the open, refresh,
			// remove and revert entries return true.
			get { return false; }
		}

		public bool VisibleToUsers
		{
			get { return true; }
		}

		public System.Type ActionType
		{
			get { return typeof(NewServerBasedTranslationMemoryFromAction2); }
		}

		public IEnumerable<IActionLocation> Locations
		{
			get { return new List<IActionLocation>(); }
		}
	}
}
