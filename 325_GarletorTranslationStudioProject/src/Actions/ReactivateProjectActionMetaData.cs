/*
 * Supplies fixed metadata for the reactivate project action: its id, localized name, tooltip,
 * icon, small size, project management category and the action type to create. Its shortcut can be
 * changed and it is visible to users.
 */
using System;
using System.Collections.Generic;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.Platform.Interfaces.UI;

namespace Garletor.TranslationStudio.ProjectManagement.Actions
{
	class ReactivateProjectActionMetaData : IActionMetaData
	{
		public string Id => "ReactivateProjectAction";

		public string Text => StringResources.ReactivateProjectAction_Name;

		public string TooltipText => StringResources.ReactivateProjectAction_Description;

		public System.Drawing.Icon Icon => ImageResources.ReactivateProjectAction_Icon;

		public ActionSize Size => ActionSize.Small;

		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.RawXml;

		public string TargetCommandBarSiteId => string.Empty;

		public string Category => StringResources.Category_ProjectManagement;

		public bool CanChangeShortcut => true;

		public bool VisibleToUsers => true;

		public Type ActionType => typeof(ReactivateProjectAction);

		/// <summary>
		/// No locations are declared here, and the command bar site id is empty.
		/// </summary>
		public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
	}
}
