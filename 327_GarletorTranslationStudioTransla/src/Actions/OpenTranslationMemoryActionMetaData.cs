/*
 * Metadata for the OpenTranslationMemoryAction button in the Studio site
 * TranslationMemoryManagerView, with localized text and tooltip, the translation memory icon and a
 * user-changeable shortcut under TM management.
 */
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
	internal class OpenTranslationMemoryActionMetaData : IActionMetaData
	{
		public string Id
		{
			get { return "OpenTranslationMemoryAction"; }
		}

		public string Text
		{
			get { return StringResources.OpenTranslationMemoryAction_Text; }
		}

		public string TooltipText
		{
			get { return StringResources.OpenTranslationMemoryAction_ToolTip; }
		}

		public Icon Icon
		{
			get { return ImageResources.TranslationMemory; }
		}

		public ActionSize Size
		{
			// BarSizeLarge makes this the only large button among these entries; every other
			// metadata class here returns BarSizeSmall.
			get { return ActionSize.BarSizeLarge; } 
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
			get { return typeof(OpenTranslationMemoryAction); }
		}

		public IEnumerable<IActionLocation> Locations
		{
			// Empty on every read; no extra locations are declared.
			get { return new List<IActionLocation>(); }
		}
	}
}
