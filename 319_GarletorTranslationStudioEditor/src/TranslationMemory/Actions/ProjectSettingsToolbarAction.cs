/*
 * Declares a registered project-settings action that is hidden from users and bound to no command
 * bar site. All of its behaviour comes from ProjectSettingsAction.
 */
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationMemory.Actions
{
    [ActionAttribute(Id = "TMProjectSettingsContextAction", Name = "TMProjectSettingsToolbarAction_Name",
        Description = "TMProjectSettingsAction_Description", Icon = "ProjectSettings",
       Size = ActionSize.ActionSizeLarge,
       TargetCommandBarSiteType = PluginTargetCommandBarSiteType.None,
        Category = "Category_ProjectManagement", VisibleToUsers = false)]
    class ProjectSettingsToolbarAction : ProjectSettingsAction
    {
        /// <summary>
        /// Only passes the studio window to the base action; nothing extra is stored.
        /// </summary>
        public ProjectSettingsToolbarAction(IStudioWindow studioWindow) : base(studioWindow)
        {
        }
    }
}
