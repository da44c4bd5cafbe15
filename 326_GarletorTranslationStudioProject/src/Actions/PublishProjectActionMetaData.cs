/*
 * Describes the publish-project action to the command bar system. It gives the action's texts,
 * icon, large size and category, and places it in the projects list context menu.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Actions
{
	class PublishProjectActionMetaData : IActionMetaData
	{
		public string Id => "ProjectServer.PublishProjectAction";

		public string Text => StringResources.ProjectServer_PublishProject_Name;

		public string TooltipText => StringResources.ProjectServer_PublishProject_Description;

		public Icon Icon => ImageResources.ProjectServer_PublishProject_Icon;

		public ActionSize Size =>ActionSize.LargeWithText;

		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Main;

		public string TargetCommandBarSiteId => null;

		public string Category => StringResources.ProjectServer_ActionCategory;

		public bool CanChangeShortcut => true;

		public bool VisibleToUsers => true;

		public Type ActionType => typeof(PublishProjectAction);

		public IEnumerable<IActionLocation> Locations { get; private set; }

		public PublishProjectActionMetaData()
		{
			var locations = new List<IActionLocation>();
            // InsertAfter names the Id declared by ProjectServerActionsSeparator, so the publish
            // entry follows that separator; changing either Id breaks the link.
            var activelocation = new ContextMenulocation
            {
                ContextMenuId = "ProjectsView_ProjectsListViewPart_ContextMenu",
                InsertAfter = "ProjectServer.ProjectActionsSeparator"
            };
			locations.Add(activelocation);
			// Locations is assigned once here and has a private setter, so the single location
			// cannot be replaced later.
			Locations = locations;
        }
    }
}
