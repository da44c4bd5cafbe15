/*
 * Metadata for a large action on the "ProjectsView" manager site, in the project-management
 * category, with a shortcut users may change. ActionType ties it to OpenContainingFolderAction.
 */
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.Platform.Interfaces.UI;
using System;
using System.Drawing;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectsView.Actions
{
    internal class OpenContainingFolderActionMetaData : IActionMetaData
    {
        /// <summary>
        /// Produces the id "Project_OpenContainingFolderAction" rather than the bare class name.
        /// </summary>
        public string Id => "Project_" + nameof(OpenContainingFolderAction);

        public string Text => StringResources.Project_OpenContainingFolderAction_Name;

        public string TooltipText => StringResources.Project_OpenContainingFolderAction_Description;

        public Icon Icon => ImageResources.OpenContainingFolderAction_Icon;

        public ActionSize Size => ActionSize.Large;

        public Platform.Interfaces.CommandBars.PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Manager;

        public string TargetCommandBarSiteId => "ProjectsView";

        public string Category => StringResources.Category_ProjectManagement;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public Type ActionType => typeof(OpenContainingFolderAction);

        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }
}
