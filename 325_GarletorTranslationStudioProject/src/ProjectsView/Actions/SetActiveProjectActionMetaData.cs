/*
 * Fixed metadata that describes SetActiveProjectAction to the command bar system. It puts a large
 * button on the same "ProjectsView" toolbar site as the other project actions, with localized
 * name, tooltip and category and its own icon. The shortcut can be changed and the action is shown
 * to users.
 */
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.ProjectManagement.Implementation;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectsView.Actions
{
    internal class SetActiveProjectActionMetaData : IActionMetaData
    {
        public string Id => "SetActiveProjectAction";

        public string Text => StringResources.SetActiveProjectAction_Name;

        public string TooltipText => StringResources.SetActiveProjectAction_Description;

        public Icon Icon => ImageResources.SetActiveProjectAction_Icon;

        public ActionSize Size => ActionSize.Large;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Toolbar;

        /// <summary>
        /// Must match the site id used by the projects view for the button to appear there.
        /// </summary>
        public string TargetCommandBarSiteId => "ProjectsView";

        public string Category => StringResources.Category_ProjectManagement;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        /// <summary>
        /// Links the metadata to SetActiveProjectAction; the id string above is kept separate from
        /// this type.
        /// </summary>
        public System.Type ActionType => typeof(SetActiveProjectAction);
        
        /// <summary>
        /// Empty array on each read: no extra locations are declared.
        /// </summary>
        public IEnumerable<IActionLocation> Locations => new IActionLocation[] { };
    }
}
