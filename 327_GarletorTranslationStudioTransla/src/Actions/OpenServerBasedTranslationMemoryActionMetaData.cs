/*
 * Describes the small command-bar button that runs OpenServerBasedTranslationMemoryAction in the
 * Studio site TranslationMemoryManagerView. Text and tooltip come from string resources and the
 * category is TM management.
 */
using System.Collections.Generic;
using System.Drawing;

using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
	internal class OpenServerBasedTranslationMemoryActionMetaData : IActionMetaData
	{
		public string Id
		{
			get { return "OpenServerBasedTranslationMemoryAction"; }
		}

		public string Text
		{
			get { return StringResources.OpenServerBasedTranslationMemoryAction_Text; }
		}

		public string TooltipText
		{
			get { return StringResources.OpenServerBasedTranslationMemoryAction_ToolTip; }
		}

		public Icon Icon
		{
			// The server-based memory icon keeps this entry visually apart from the
			// OpenTranslationMemoryAction entry, which uses the plain translation memory icon.
			get { return ImageResources.ServerBasedTranslationMemory; }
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
			get { return typeof(OpenServerBasedTranslationMemoryAction); }
		}

		public IEnumerable<IActionLocation> Locations
		{
			// A new empty list each time, so no further locations are set.
			get { return new List<IActionLocation>(); }
		}
	}
}
