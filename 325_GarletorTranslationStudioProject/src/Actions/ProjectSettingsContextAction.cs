/*
 * Registers a project-settings command that keeps every behaviour of ProjectSettingsAction and
 * changes only its attribute data: its own Id, a 56-pixel (XL_56) size, and VisibleToUsers set to
 * false. The inherited logic therefore runs under a second command identity.
 */
using Garletor.Desktop.IntegrationApi;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.BestMatchServiceStudioIntegration.Common.Settings;

namespace Garletor.TranslationStudio.ProjectManagement.Actions
{
    /// <summary>
    /// Project settings - context action.
    /// </summary>
    [Action(Id = "ProjectSettingsContextAction", Name = "ProjectSettingsContextAction_Name", Description = "ProjectSettingsAction_Description",
        Icon = "ProjectSettings",
        Category = "Category_ProjectManagement", Size = Platform.Interfaces.CommandBars.ActionSize.XL_56, VisibleToUsers = false)]
    class ProjectSettingsContextAction : ProjectSettingsAction
    {
        /// <summary>
        /// All four services pass unchanged to the base constructor.
        /// </summary>
        public ProjectSettingsContextAction(IStudioWindow studioWindow, ILanguageCloudService languageCloudService,
                                            IApiClientBuilder apiClientBuilder, IApiContext apiContext)
            : base(studioWindow, languageCloudService,apiClientBuilder, apiContext)
        {
        }
    }
}
