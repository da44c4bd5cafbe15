/*
 * Describes the delete-server-project command for the projects list rather than the files list.
 * Unlike the file commands, it asks for a new command bar site with no site id. It also uses the
 * wider three-cell size with description and falls under the project server category. Its only
 * location is the projects list context menu, after the publish-project entry.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Actions
{
    class DeleteServerProjectActionMetaData: IActionMetaData
    {
        #region IActionMetaData members

        public string Id => "ProjectServer.DeleteProjectAction";

        public string Text => StringResources.ProjectServer_DeleteProject_Name;

        public string TooltipText => StringResources.ProjectServer_DeleteProject_Description;

        public Icon Icon => ImageResources.ProjectServer_DeleteProject_Icon;

        public ActionSize Size => ActionSize._3CellsSpanDescription;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.New;

        /// <summary>
        /// Null goes with the New site type above; the ExistingById entries name a site here
        /// instead.
        /// </summary>
        public string TargetCommandBarSiteId => null;

        public string Category => StringResources.ProjectServer_ActionCategory;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public Type ActionType => typeof(DeleteServerProjectAction);

        public IEnumerable<IActionLocation> Locations { get; private set; }

        #endregion

        public DeleteServerProjectActionMetaData()
        {
            // Built as a one-element array, which callers see only as an IEnumerable.
            Locations = new IActionLocation[]
            {
                new ContextMenulocation
                {
                    ContextMenuId = "ProjectsView_ProjectsListViewPart_ContextMenu",
                    InsertAfter = "ProjectServer.PublishProjectAction"
                }
            };
        }
    }
}
