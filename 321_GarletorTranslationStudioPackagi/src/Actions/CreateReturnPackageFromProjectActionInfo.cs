/*
 * Describes the action that creates a return package from the Projects view. Like the
 * project-package action for projects, it targets a window with an empty site id. Its one location
 * sits in the project list context menu directly after CreateProjectPackageFromProjectAction, the
 * id declared by that action.
 */
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Garletor.TranslationStudio.Packaging.Actions
{
    internal class CreateReturnPackageFromProjectActionInfo : IActionMetaData
    {
        public string Id => "CreateReturnPackageFromProjectAction";

        public string Text => StringResources.CreateReturnPackage_Name;

        public string TooltipText => StringResources.CreateReturnPackage_Description;

        public Icon Icon => ImageResources.CreateReturnPackage_Icon;

        public ActionSize Size => ActionSize.Large;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Window;

        public string TargetCommandBarSiteId => string.Empty;

        public string Category => StringResources.Category_Projects;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public IEnumerable<IActionLocation> Locations { get; private set; }

        public Type ActionType => typeof(CreateReturnPackageFromProjectAction);

        public CreateReturnPackageFromProjectActionInfo()
        {
            IList<IActionLocation> locations = new List<IActionLocation>();
            // The InsertAfter value must match the project-package action's Id string exactly. The
            // two files share no constant, so a change in one must be mirrored in the other.
            locations.Add(new ContextMenulocation
            {
                ContextMenuId = "ProjectsView_ProjectsListViewPart_ContextMenu",
                InsertAfter = "CreateProjectPackageFromProjectAction"
            });
            Locations = locations;
        }
    }
}
