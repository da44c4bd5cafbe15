/*
 * Describes the file list refresh action for the Projects view actions container, with a medium
 * icon and the files category. Its Locations list is empty, so the action gets no context menu
 * entries. Its id, "RefreshFilesListAction", matches the name of the action type it points to.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.LanguageCloud.Actions
{
	internal class RefreshFileListActionMetaData : IActionMetaData
	{
		public string Id => "RefreshFilesListAction";
		public string Text => StringResources.RefreshFileListAction_Text;
		public string TooltipText => StringResources.RefreshFileListAction_ToolTip;
		public Icon Icon => ImageResources.RefreshAction_Icon;
		public ActionSize Size => ActionSize.Medium;
		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.ActionsContainer;
		public string TargetCommandBarSiteId => "ProjectsView";
		public string Category => StringResources.Category_Files;
		public bool CanChangeShortcut => true;
		public bool VisibleToUsers => true;
		public Type ActionType => typeof(RefreshFilesListAction);
		public IEnumerable<IActionLocation> Locations { get; } = Array.Empty<IActionLocation>();
	}
}
