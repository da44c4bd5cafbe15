/*
 * Metadata for the button that runs OpenLanguageResourceGroupAction, shown at small size with the
 * language resource template icon in the Studio site TranslationMemoryManagerView and grouped
 * under TM management. Its shortcut can be changed by users.
 */
using System.Collections.Generic;
using System.Drawing;

using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
	internal class OpenLanguageResourceGroupActionMetaData : IActionMetaData
	{
		public string Id
		{
			// The id is a literal rather than derived from the class name, and it leaves out the
			// Group that OpenLanguageResourceGroupAction carries.
			get { return "OpenLanguageResourceAction"; }
		}

		public string Text
		{
			get { return StringResources.OpenLanguageResourceGroupAction_Text; }
		}

		public string TooltipText
		{
			get { return StringResources.OpenLanguageResourceGroupAction_ToolTip; }
		}

		public Icon Icon
		{
			get { return ImageResources.LanguageResourceTemplate; }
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
			get { return typeof(OpenLanguageResourceGroupAction); }
		}

		public IEnumerable<IActionLocation> Locations
		{
			// A fresh empty list on each read; no extra placements.
			get { return new List<IActionLocation>(); }
		}
	}
}
