using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.Extensions;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings.SettingsPageStrategy;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectSettings
{
    /// <summary>
    /// The settings pages whose settings a cloud project keeps online (verification, TQA, translation memory update):
    /// for a cloud project the page is disabled and shows a message pointing at the project's settings in the cloud.
    /// The three pages differ only in their message.
    /// </summary>
    public class LanguageCloudPageSettingsStrategy : IVerificationSettingsPageStrategy, ITqaSettingsPageStrategy, ITranslationMemoryUpdateTaskSettingsPageStrategy
    {
        private const string ProjectSettingsPage = "projects/{0}/settings";
        private readonly ILanguageCloudUriHelper _languageCloudUriHelper;
        private readonly string _disabledMessage;

        /// <param name="disabledMessage">The message of a disabled page; {0} takes the address of the project's
        /// settings in the cloud.</param>
        public LanguageCloudPageSettingsStrategy(ILanguageCloudUriHelper languageCloudUriHelper, string disabledMessage)
        {
            _languageCloudUriHelper = languageCloudUriHelper;
            _disabledMessage = disabledMessage;
        }

        /// <summary>
        /// Enabled outside a project (the default settings) and for every project that is not a cloud project.
        /// </summary>
        public bool IsPageEnabledFor(IProject project)
        {
            return project == null || !project.IsLCProject;
        }

        public string GetDisabledMessageFor(IProject project)
        {
            return string.Format(_disabledMessage, GetUrl(project));
        }

        /// <summary>
        /// The project's settings page in its cloud account; outside a project, the cloud's start page.
        /// </summary>
        public string GetUrl(IProject project)
        {
            if (project == null)
            {
                return _languageCloudUriHelper.GetLocalizedWebpage();
            }

            return _languageCloudUriHelper.GetLocalizedAccountWebpage(project.AccountId, string.Format(ProjectSettingsPage, project.Guid.ToId(24)));
        }
    }
}
