/*
 * Fixed metadata that places OpenProjectFromListAction as a large button on the toolbar of the
 * "ProjectsView" site, with localized text, tooltip and category, its own icon, a shortcut users
 * may change, and visibility to users.
 */
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectsView.Actions
{
    internal class OpenProjectFromListActionMetaData : IActionMetaData
    {
        public string Id => "OpenProjectFromListAction";

        public string Text => StringResources.OpenProjectFromListAction_Name;

        public string TooltipText => StringResources.OpenProjectFromListAction_Description;

        public Icon Icon => ImageResources.OpenProjectFromListAction_Icon;

        public ActionSize Size => ActionSize.Large;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Toolbar;

        public string TargetCommandBarSiteId => "ProjectsView";

        public string Category => StringResources.Category_ProjectManagement;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        /// <summary>
        /// Ties this metadata to the action class it describes.
        /// </summary>
        public System.Type ActionType => typeof(OpenProjectFromListAction);
        
        /// <summary>
        /// A new empty array on each read, so no placements beyond the toolbar site are given.
        /// </summary>
        public IEnumerable<IActionLocation> Locations => new IActionLocation[] { };
    }
}
