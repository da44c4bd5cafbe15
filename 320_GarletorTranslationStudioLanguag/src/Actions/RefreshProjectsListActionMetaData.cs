/*
 * Describes the projects list refresh action. It has a medium icon, the project management
 * category and a place in the Projects view actions container. An empty Locations list means it
 * adds no context menu entries.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.LanguageCloud.Actions
{
	internal class RefreshProjectsListActionMetaData : IActionMetaData
	{
		public string Id => "RefreshProjectsListAction";
		public string Text => StringResources.RefreshProjectsListAction_Text;
		public string TooltipText => StringResources.RefreshProjectsListAction_ToolTip;
		public Icon Icon => ImageResources.RefreshAction_Icon;
		public ActionSize Size => ActionSize.Medium;
		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.ActionsContainer;
		public string TargetCommandBarSiteId => "ProjectsView";
		public string Category => StringResources.Category_ProjectManagement;
		public bool CanChangeShortcut => true;
		public bool VisibleToUsers => true;
		public Type ActionType => typeof(RefreshProjectsListAction);
		public IEnumerable<IActionLocation> Locations { get; } = Array.Empty<IActionLocation>();
	}
}
