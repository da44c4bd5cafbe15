/*
 * Declares command metadata for two project management actions, opening a project and editing
 * project settings. Each pairs a fixed Id with resource-backed text, tooltip and icon, a large
 * size, the project management category and the action class named by ActionType. Unlike the
 * new-project metadata, neither declares a ribbon location: Locations returns an empty array.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.ProjectManagement.Actions
{
    internal class OpenProjectActionMetaData : IActionMetaData
    {
        /// <summary>
        /// The $@ prefix has no placeholders to fill, so the Id is exactly the literal text.
        /// </summary>
        public string Id { get { return $@"OpenProjectAction"; } }

        public string Text { get { return StringResources.OpenProjectAction_Name; } }

        public string TooltipText { get { return StringResources.OpenProjectAction_Description; } }

        public Icon Icon { get { return ImageResources.OpenProjectAction_Icon; } }

        public ActionSize Size { get { return ActionSize.Large; } }

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType { get { return PluginTargetCommandBarSiteType.CommandBarSite; } }

        public string TargetCommandBarSiteId { get { return string.Empty; } }

        public string Category { get { return StringResources.Category_ProjectManagement; } }

        /// <summary>
        /// Users may rebind this action's shortcut and see it in lists, even though no location is
        /// declared for it.
        /// </summary>
        public bool CanChangeShortcut { get { return true; } }
        public bool VisibleToUsers
        {
            get { return true; }
        }

        public Type ActionType { get { return typeof(OpenProjectAction); } }

        /// <summary>
        /// Array.Empty hands back a shared zero-length array, so no allocation occurs per call and
        /// no placement is declared.
        /// </summary>
        public IEnumerable<IActionLocation> Locations { get { return Array.Empty<IActionLocation>(); } }
    }

    internal class ProjectSettingsActionMetaData : IActionMetaData
    {
        /// <summary>
        /// As with the open-project Id, the $ prefix has no placeholders and the value is the
        /// literal text.
        /// </summary>
        public string Id { get { return $"ProjectSettingsAction"; } }
        public string Text { get { return StringResources.ProjectSettingsAction_Name; } }
        public string TooltipText { get { return StringResources.ProjectSettingsAction_Description; } }
        public Icon Icon { get { return ImageResources.ProjectSettingsAction_Icon; } }
        public ActionSize Size { get { return ActionSize.Large; } }
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType { get { return PluginTargetCommandBarSiteType.CommandBarSite; } }
        public string TargetCommandBarSiteId { get { return string.Empty; } }
        public string Category { get { return StringResources.Category_ProjectManagement; } }

        public bool CanChangeShortcut { get { return true; } }
        public bool VisibleToUsers { get { return true; } }
        public Type ActionType { get { return typeof(ProjectSettingsAction); } }
        /// <summary>
        /// Returns an empty location list, the same as the open-project metadata.
        /// </summary>
        public IEnumerable<IActionLocation> Locations { get { return Array.Empty<IActionLocation>(); } }
    }
}
