/*
 * Settings arrive through three entry points. The full download maps project-level settings and
 * then the language directions. The settings-and-file-types overload and the sync-update overload
 * map only project-level settings, each with its own mapper from the factory. A cloud direction is
 * matched to a local one by comparing its target language string with the local direction's target
 * ISO abbreviation, ignoring case.
 */
using Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.ApiClientSdk.StudioBFF.ResponseModels;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.LanguageCloud.ProjectSettings.SettingsMappingInfrastructure;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectSettings
{
    /// <summary>
    /// Copies a cloud project's settings onto its local project through the mappers the factory makes: the project's
    /// own, then each language direction's with the settings of the cloud's direction of the same target language.
    /// </summary>
    public class LanguageCloudProjectSettingsConverter : ILanguageCloudProjectSettingsConverter
    {
        private readonly ISettingsMapperFactory _mapperFactory;

        public LanguageCloudProjectSettingsConverter(ISettingsMapperFactory mapperFactory)
        {
            _mapperFactory = mapperFactory;
        }

        /// <summary>
        /// Project-level settings are mapped before any direction, and direction mapping happens
        /// only on this path.
        /// </summary>
        public void SetSettings(IProject project, ProjectModelDownload languageCloudProject)
        {
            _mapperFactory.CreateProjectSettingsMapper(project, languageCloudProject).MapProjectSettings();
            MapLanguageDirections(project, languageCloudProject);
        }

        /// <summary>
        /// Only project settings are mapped here; the directions are left as they are.
        /// </summary>
        public void SetSettings(IProject project, ProjectSettingsAndFileTypes settingsAndFileTypes)
        {
            _mapperFactory.CreateProjectSettingsMapper(project, settingsAndFileTypes).MapProjectSettings();
        }

        /// <summary>
        /// The sync-update mapper is used, and the language directions are not touched.
        /// </summary>
        public void SetSettingsForSyncUpdate(IProject project, ProjectModelDownload languageCloudProject)
        {
            _mapperFactory.CreateProjectSettingsMapperForSyncUpdate(project, languageCloudProject).MapProjectSettings();
        }

        /// <summary>
        /// A cloud direction whose target language the project lacks is skipped.
        /// </summary>
        private void MapLanguageDirections(IProject project, ProjectModelDownload languageCloudProject)
        {
            // With no directions from the cloud, only the project-level settings already mapped
            // apply.
            if (languageCloudProject.LanguageDirections == null)
            {
                return;
            }
            foreach (var cloudDirection in languageCloudProject.LanguageDirections)
            {
                var targetLanguage = cloudDirection.TargetLanguage;
                // A cloud direction with no target language can't be matched, so it is skipped.
                if (targetLanguage == null)
                {
                    continue;
                }
                // Every local direction is checked, not just the first. Given local directions
                // en-US→de-DE and fr-FR→de-DE and a cloud target of "de-de", both directions
                // receive that cloud direction's settings.
                foreach (var direction in project.LanguageDirections)
                {
                    if (string.Equals(direction.TargetLanguage?.IsoAbbreviation, targetLanguage, System.StringComparison.OrdinalIgnoreCase))
                    {
                        // A new mapper is made for each match, built from the cloud project's
                        // ProjectSettings.
                        _mapperFactory.CreateLanguageDirectionSettingsMapper(project, languageCloudProject.ProjectSettings)
                            .MapLanguageDirectionSettings(direction, cloudDirection);
                    }
                }
            }
        }
    }
}
