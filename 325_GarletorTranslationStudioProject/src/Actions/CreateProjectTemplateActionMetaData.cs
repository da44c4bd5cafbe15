/*
 * Declares the create-project-template command as a small right-click menu entry instead of a
 * ribbon button. It has a localized name, tooltip and icon, sits in the project management
 * category, is bound to CreateProjectTemplateAction and declares no extra locations.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.ProjectManagement.Actions
{
	internal class CreateProjectTemplateActionMetaData : IActionMetaData
	{
		public string Id => "CreateProjectTemplateAction";

		public string Text => StringResources.CreateProjectTemplateAction_Name;

		public string TooltipText => StringResources.CreateProjectTemplateAction_Description;

		public Icon Icon => ImageResources.CreateProjectTemplateAction_Icon;

		public ActionSize Size => ActionSize.Small;

		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.RightClickMenu;

		/// <summary>
		/// With a RightClickMenu target, this id names the view whose context menu hosts the entry;
		/// the ribbon entries leave it empty.
		/// </summary>
		public string TargetCommandBarSiteId => "ProjectsView";

		public string Category => StringResources.Category_ProjectManagement;

		public bool CanChangeShortcut => true;

		public bool VisibleToUsers => true;

		public Type ActionType => typeof(CreateProjectTemplateAction);

		public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
	}
}
