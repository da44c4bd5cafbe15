/*
 * Metadata that registers OpenProjectInCloudActionFromProjectView as a project management command
 * on the ProjectsView site. Its single location is the projects list context menu, and the
 * constructor builds that location once.
 */
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.LanguageCloud.Actions
{
    class OpenProjectInCloudActionFromProjectsViewMetaData : IActionMetaData
    {
        public string Id => "OpenProjectInCloudActionFromProjectsView";

        public string Text => StringResources.OpenProjectInCloudAction_Text;

        public string TooltipText => StringResources.OpenProjectInCloudAction_ToolTip;

        public Icon Icon => ImageResources.OpenProjectInCloud_Icon;

        public ActionSize Size => ActionSize.SmallIconAndMenu;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Action;

        /// <summary>
        /// Ties the action to the ProjectsView command bar site.
        /// </summary>
        public string TargetCommandBarSiteId => "ProjectsView";

        public string Category => StringResources.Category_ProjectManagement;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        /// <summary>
        /// The metadata's "ProjectsView" name points at the class spelled "FromProjectView".
        /// </summary>
        public System.Type ActionType => typeof(OpenProjectInCloudActionFromProjectView);

        public IEnumerable<IActionLocation> Locations { get; private set; }

        public OpenProjectInCloudActionFromProjectsViewMetaData()
        {
            // The entry goes into the projects list context menu, placed after the item with id
            // "LanguageCloudActionsSeparator".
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
    }
}
