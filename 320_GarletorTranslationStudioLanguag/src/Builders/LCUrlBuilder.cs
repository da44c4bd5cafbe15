/*
 * Builds the Language Cloud settings address for a project from a shortened form of its GUID.
 */
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.LanguageCloud.Builders
{
    public class LcUrlBuilder
    {
        private readonly LanguageCloudUriHelper _urlHelper;

        public LcUrlBuilder(ILanguageCloudService lcService)
        {
            _urlHelper = new LanguageCloudUriHelper(lcService);
        }

        public string GetLanguageCloudSettingsUrl(IProject project)
        {
            // A null project gives an empty string instead of an exception.
            if (project == null) return string.Empty;

            // Drops the hyphens and keeps the first 24 hex digits, so
            // 0f8fad5b-d9cb-469f-a165-70867728950e becomes 0f8fad5bd9cb469fa1657086.
            return _urlHelper.GetLanguageCloudWithAccountUrl(string.Format("projects/{0}/settings", project.Guid.ToString().Replace("-", "").Substring(0, 24)));
        }
    }
}
