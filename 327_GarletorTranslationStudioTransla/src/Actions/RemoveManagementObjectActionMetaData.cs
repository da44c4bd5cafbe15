/*
 * Metadata for the small remove button that runs RemoveManagementObjectAction in the Studio site
 * TranslationMemoryManagerView. It uses the remove icon and localized text and tooltip, and sits
 * under the TM management category.
 */
using Garletor.Platform.Interfaces.CommandBars;

using System.Collections.Generic;
using System.Drawing;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
	internal class RemoveManagementObjectActionMetaData : IActionMetaData
	{
		public string Id
		{
			get { return "RemoveManagementObjectAction"; }
		}

		public string Text
		{
			get { return StringResources.RemoveManagementObjectAction_Text; }
		}

		public string TooltipText
		{
			get { return StringResources.RemoveManagementObjectAction_ToolTip; }
		}

		public Icon Icon
		{
			get { return ImageResources.Remove; }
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
			// Users can assign a different shortcut to removal.
			get { return true; }
		}

		public bool VisibleToUsers
		{
			get { return true; }
		}

		public System.Type ActionType
		{
			get { return typeof(RemoveManagementObjectAction); }
		}

		public IEnumerable<IActionLocation> Locations
		{
			// A fresh empty list on each read; no extra locations are declared.
			get { return new List<IActionLocation>(); }
		}
	}
}
