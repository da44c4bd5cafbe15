/*
 * Decides whether the verification settings page is usable for a project and builds the message
 * and link shown when it is not. A null project, as in the dashboard, enables the page and takes
 * its URL from toolkit configuration; otherwise the URL comes from an LcUrlBuilder.
 */
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Garletor.TranslationStudio.LanguageCloud.Builders;

namespace Garletor.TranslationStudio.LanguageCloud.Verification
{
    public class LanguageCloudVerificationSettingsStrategy : IVerificationSettingsPageStrategy
    {
        private readonly LcUrlBuilder _lcUrlBuilder;
        public LanguageCloudVerificationSettingsStrategy(ILanguageCloudService languageCloudService)
        {
            _lcUrlBuilder = new LcUrlBuilder(languageCloudService);
        }

        public bool IsPageEnabledFor(IProject project)
        {
            if (project == null)
            {
                //For settings in dashboard, we do not have project file. The project file info required to generate url.
                return true;
            }
            // Projects flagged as LC projects get the page disabled, and GetDisabledMessageFor
            // explains why.
            return !project.IsLCProject;
        }

        public string GetDisabledMessageFor(IProject project)
        {
            // The URL from GetUrl fills the resource message's format placeholder.
            return string.Format(StringResources.VerificationSettingsDisabledForLcProjectsMessge, GetUrl(project));
        }

        public string GetUrl(IProject project)
        {
            if (project == null)
            {
                return UrlsConfig.Config.TranslationToolkit.GetUrlForCurrentUI();
            }

            return _lcUrlBuilder.GetLanguageCloudSettingsUrl(project);
        }
    }
}
