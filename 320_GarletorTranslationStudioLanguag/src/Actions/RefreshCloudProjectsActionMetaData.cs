/*
 * Describes the cloud project refresh action to the command bar host. It gives the id, text,
 * tooltip, refresh icon, medium size and project management category, and places the action in the
 * Projects view actions container and in the projects list context menu.
 */
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.LanguageCloud.Actions
{
	internal class RefreshCloudProjectsActionMetaData : IActionMetaData
	{
		public string Id => "RefreshCloudProjectsAction";
		public string Text => StringResources.RefreshCloudProjectsAction_Text;
		public string TooltipText => StringResources.RefreshCloudProjectsAction_ToolTip;
		public Icon Icon => ImageResources.RefreshAction_Icon;
		public ActionSize Size => ActionSize.Medium;
		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.ActionsContainer;
		public string TargetCommandBarSiteId => "ProjectsView";
		public string Category => StringResources.Category_ProjectManagement;
		public bool CanChangeShortcut => true;
		public bool VisibleToUsers => true;
		public IEnumerable<IActionLocation> Locations { get; private set; }
		
		public RefreshCloudProjectsActionMetaData()
		{
			// One context menu entry, placed after the cloud actions separator in the projects
			// list menu.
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

		/// <summary>
		/// Links this description to the action class it describes.
		/// </summary>
		public System.Type ActionType => typeof(RefreshCloudProjectsAction);
	}
}
