/*
 * Rebuilds the project's translation quality assessment settings from the cloud project's TQA
 * profile. Categories with their sub-categories, severities and scores each become one of the
 * project's configuration lists. Every cloud number is turned into a Guid by ToGuid, so a score's
 * ids match those of its category and severity. The three lists are assigned to the settings group
 * and then saved into the project's settings. Any failure is logged with the profile's name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using Garletor.StudioBackendForFrontend.Models.DomainModels;
using Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Garletor.ProjectApi.Settings.SettingTypes;
using Garletor.TranslationStudio.LanguageCloud.ProjectSettings.SettingsMappingInfrastructure;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectSettings.SettingsMappers
{
    /// <summary>
    /// Gives the project the cloud's TQA profile: its categories (with their sub-categories), severities and scores.
    /// The cloud numbers them; the project's lists name them by ids made from those numbers, so a score finds its
    /// category and severity again and a second sync gives the same ids.
    /// </summary>
    internal class TqaProfileSettingsMapper : IProjectSettingsMapper
    {
        private readonly IProject _project;
        private readonly ProjectModelDownload _languageCloudProject;
        private readonly ILogger _log;

        public TqaProfileSettingsMapper(IProject project, ProjectModelDownload languageCloudProject, ILogger log)
        {
            _project = project;
            _languageCloudProject = languageCloudProject;
            _log = log;
        }

        /// <summary>
        /// A project without a TQA profile in the cloud keeps its own assessment settings.
        /// </summary>
        public void MapProjectSettings()
        {
            var profile = _languageCloudProject.TqaProfile;
            if (profile == null)
            {
                return;
            }
            try
            {
                var settings = _project.Settings.GetSettingsGroup<TranslationQualityAssessmentSettings>();
                var categories = new AssessmentCategoryConfigurationList();
                // A null list counts as empty, so the project then gets an empty category list in
                // place of its former one. The same holds for severities and scores.
                foreach (var category in profile.Categories ?? new List<TQACategory>())
                {
                    // Sub-categories use kind 1 like categories, so a category and a sub-category
                    // with the same cloud number get the same Guid. Each sub-category also takes
                    // its parent's Guid as its ParentId.
                    var categoryId = ToGuid(1, category.Id);
                    categories.Add(new AssessmentCategoryConfigurationItem
                    {
                        Id = categoryId,
                        Name = category.Name,
                        Description = category.Description,
                        SubCategories = (category.SubCategories ?? new List<TQACategory>()).Select(s => new AssessmentSubCategoryConfigurationItem
                        {
                            Id = ToGuid(1, s.Id),
                            ParentId = categoryId,
                            Name = s.Name,
                            Description = s.Description
                        }).ToList()
                    });
                }
                var severities = new AssessmentSeverityConfigurationList();
                // Severities keep the cloud's order: the first gets OrderInList 0, the second 1,
                // and so on.
                var order = 0;
                foreach (var severity in profile.Severities ?? new List<TQASeverity>())
                {
                    severities.Add(new AssessmentSeverityConfigurationItem
                    {
                        Id = ToGuid(2, severity.Id),
                        Name = severity.Name,
                        Score = severity.Weight,
                        OrderInList = order++
                    });
                }
                var scores = new AssessmentScoreItemList();
                scores.AddRange((profile.Scores ?? new List<TQAScore>()).Select(s => new AssessmentScoreItem
                {
                    CategoryId = ToGuid(1, s.CategoryId),
                    SeverityId = ToGuid(2, s.SeverityId),
                    ScoreValue = s.Score
                }));
                // The lists are assigned only after all three are built, so an exception while
                // building them leaves the settings group as it was.
                settings.Categories = categories;
                settings.Severities = severities;
                settings.Scores = scores;
                // Saving comes after all three lists are set, and each call stores one of them
                // into the project's settings.
                settings.SaveFeedbackCategories(_project.Settings);
                settings.SaveFeedbackSeverities(_project.Settings);
                settings.SaveFeedbackScores(_project.Settings);
            }
            catch (Exception ex)
            {
                _log.LogError(ex, "An error occurred converting the Cloud TQA profile {0}", profile.Name);
            }
        }

        /// <summary>
        /// The id of the cloud's number <paramref name="number"/> of a kind (1 categories, 2 severities).
        /// </summary>
        private static Guid ToGuid(short kind, int number)
        {
            // The number fills the first four bytes, the kind the next two, and the rest are zero.
            // ToGuid(1, 5) gives 00000005-0001-0000-0000-000000000000 and ToGuid(2, 5) gives
            // 00000005-0002-0000-0000-000000000000. The same input always gives the same Guid, and
            // different kinds never share one.
            return new Guid(number, kind, 0, new byte[8]);
        }
    }
}
