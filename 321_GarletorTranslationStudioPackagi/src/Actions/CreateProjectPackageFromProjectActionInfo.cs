/*
 * Describes the action that creates a project package from the Projects view. It targets a window
 * rather than a named workspace, so the site id is left empty. Its single location is the project
 * list context menu, after the entry with id ProjectPackageActionsSeparator.
 */
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Garletor.TranslationStudio.Packaging.Actions
{
    internal class CreateProjectPackageFromProjectActionInfo : IActionMetaData
    {
        /// <summary>
        /// The return-package action for projects uses this id as its InsertAfter anchor in the
        /// same context menu.
        /// </summary>
        public string Id => "CreateProjectPackageFromProjectAction";

        public string Text => StringResources.CreateProjectPackage_Name;

        public string TooltipText => StringResources.CreateProjectPackage_Description;

        public Icon Icon => ImageResources.CreateProjectPackage_Icon;

        public ActionSize Size => ActionSize.Large;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Window;

        public string TargetCommandBarSiteId => string.Empty;

        public string Category => StringResources.Category_Projects;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public IEnumerable<IActionLocation> Locations { get; private set; }

        public Type ActionType => typeof(CreateProjectPackageFromProjectAction);

        /// <summary>
        /// Locations is set only here and has a private setter, so the list is fixed once
        /// construction ends.
        /// </summary>
        public CreateProjectPackageFromProjectActionInfo()
        {
            IList<IActionLocation> locations = new List<IActionLocation>();
            locations.Add(new ContextMenulocation
            {
                ContextMenuId = "ProjectsView_ProjectsListViewPart_ContextMenu",
                InsertAfter = "ProjectPackageActionsSeparator"
            });

            Locations = locations;
        }
    }
}
