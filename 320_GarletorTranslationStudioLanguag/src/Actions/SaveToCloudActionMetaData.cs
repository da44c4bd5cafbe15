/*
 * Describes the save-to-cloud action for the Projects view actions container. It has a medium icon
 * and the project management category. Its one context menu entry goes after the cloud actions
 * separator in the projects list menu, the same anchor the cloud project refresh action uses.
 */
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.LanguageCloud.Actions
{
	internal class SaveToCloudActionMetaData : IActionMetaData
	{
		public string Id => "SaveToCloudAction";
		public string Text => StringResources.SaveToCloudAction_Text;
		public string TooltipText => StringResources.SaveToCloudAction_ToolTip;
		public Icon Icon => ImageResources.SaveToCloud_Icon;
		public ActionSize Size => ActionSize.Medium;
		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.ActionsContainer;
		public string TargetCommandBarSiteId => "ProjectsView";
		public string Category => StringResources.Category_ProjectManagement;
		public bool CanChangeShortcut => true;
		public bool VisibleToUsers => true;
		public IEnumerable<IActionLocation> Locations { get; private set; }

		public SaveToCloudActionMetaData()
		{
			// One location, in the projects list context menu.
			var locations = new List<IActionLocation>
			{
				new ContextMenulocation
				{
					ContextMenuId = "ProjectsView_ProjectsListViewPart_ContextMenu",
					InsertAfter = "LanguageCloudActionsSeparator"
				}
			};
			
			Locations = locations;
		}

		public System.Type ActionType => typeof(SaveToCloudAction);
	}
}
