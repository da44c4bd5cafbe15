/*
 * Describes the task release action for the Files view. It uses a small release icon, the files
 * category and the Files view actions container. It also adds a single entry to the folder tree
 * context menu, right after the complete-task entry, so the two task commands sit next to each
 * other.
 */
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.LanguageCloud.Actions
{
	internal class ReleaseTaskActionMetaData : IActionMetaData
	{
		public string Id => "FilesView_FolderTreeViewPart_ReleaseLCTaskAction";
		public string Text => StringResources.FilesView_FolderTreeViewPart_ReleaseLCTaskAction_Text;
		public string TooltipText => StringResources.FilesView_FolderTreeViewPart_ReleaseLCTaskAction_ToolTip;
		public Icon Icon => ImageResources.ReleaseTask_Icon;
		public ActionSize Size => ActionSize.Small;
		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.ActionsContainer;
		public string TargetCommandBarSiteId => "FilesView";
		public string Category => StringResources.Category_Files;
		public bool CanChangeShortcut => true;
		public bool VisibleToUsers => true;
		public IEnumerable<IActionLocation> Locations { get; private set; }

		public ReleaseTaskActionMetaData()
		{
			// Only one location, in the Files view folder tree context menu.
			var locations = new List<IActionLocation>
			{
				new ContextMenulocation
				{
					// The anchor is the id of the complete-task action. A rename there would
					// change or lose this placement.
					ContextMenuId = "FilesView_FolderTreeViewPart_ContextMenu",
					InsertAfter = "FilesView_FolderTreeViewPart_CompleteLCTaskAction"
				}
			};
			
			Locations = locations;
		}

		public System.Type ActionType => typeof(ReleaseTaskAction);
	}
}
