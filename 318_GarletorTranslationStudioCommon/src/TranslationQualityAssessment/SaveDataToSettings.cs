/*
 * Copies edited quality assessment data (categories with subcategories, severities, and scores)
 * into the settings object and persists each list through the settings bundle. Saving categories
 * or severities replaces the whole list, then compares the ids from before and after and drops
 * scores that point at a category or severity that no longer exists, saving scores a second time.
 * A category or subcategory flagged for score reset has all of its scores set to 1 during the
 * category pass, so those score saves happen before the categories themselves are saved.
 */
using Garletor.Core.Settings;
using Garletor.ProjectApi.Settings;
using Garletor.ProjectApi.Settings.SettingTypes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.TranslationStudio.Common.TranslationQualityAssessment
{
    public class SaveDataToSettings
    {
        /// <summary>
        /// The value written to every score of a category that is flagged for reset.
        /// </summary>
        private const int DefaultScoreValue = 1;

        public static void SaveCategories(TranslationQualityAssessmentSettings settings,
          List<CategoryEntryItem> categories,
          ISettingsBundle settingsBundle)
        {
            // Ids are captured before the list is cleared so that deletions can be found
            // afterwards. For example, old ids {A, A1, B} and new ids {A, A1} mark B as deleted.
            IEnumerable<Guid> initialCategoryIds =
          GetAllGuidsFromCategoryList(settings.Categories);

            // The list is emptied in place, and a null categories argument leaves it empty.
            settings.Categories.Clear();

            if (categories != null)
            {
                foreach (CategoryEntryItem entryItem in categories)
                {
                    var category = ConvertToSettingCategory(entryItem.MainCategory);
                    var subcategoryList = new List<AssessmentSubCategoryConfigurationItem>();

                    foreach (var subCategory in entryItem.SubCategories)
                    {
                        AssessmentSubCategoryConfigurationItem subCategorySetting =
                            ConvertToSettingSubCategory(subCategory);
                        // The conversion does not set ParentId, so it is copied here.
                        subCategorySetting.ParentId = subCategory.ParentId;

                        subcategoryList.Add(subCategorySetting);
                        // Each reset saves the scores straight away, before the categories are
                        // saved.
                        if (subCategory.IsScoreReset)
                        {
                            ResetScores(subCategory, settings, settingsBundle);
                        }
                    }

                    // The main category is reset after all of its subcategories.
                    if (entryItem.MainCategory.IsScoreReset)
                    {
                        ResetScores(entryItem.MainCategory, settings, settingsBundle);
                    }

                    category.SubCategories = subcategoryList;
                    settings.Categories.Add(category);
                }
            }

            // Categories are persisted before scores are pruned against the new id set.
            settings.SaveFeedbackCategories(settingsBundle);

            UpdateScoresAfectedByCategoryUpdates(initialCategoryIds, settings, settingsBundle);
        }

        /// <summary>
        /// Does nothing when there are no scores. Otherwise every score for the category is set to
        /// 1 whatever its severity, so (A, Minor, 5) and (A, Major, 10) both become 1, and the
        /// scores are saved.
        /// </summary>
        private static void ResetScores(Category category, TranslationQualityAssessmentSettings settings,
            ISettingsBundle settingsBundle)
        {
            if (settings.Scores == null)
            {
                return;
            }

            var scoresForCategory = settings.Scores.Where(x => x.CategoryId == category.Id);
            foreach (AssessmentScoreItem scoreItem in scoresForCategory)
            {
                scoreItem.ScoreValue = DefaultScoreValue;
            }

            settings.SaveFeedbackScores(settingsBundle);
        }

        public static void SaveSeverities(TranslationQualityAssessmentSettings settings,
            List<Severity> severities,
            ISettingsBundle settingsBundle)
        {
            // Snapshotted with ToList because the list is cleared on the next line.
            List<Guid> initialSeverityIds = settings.Severities.Select(s => s.Id).ToList();

            settings.Severities?.Clear();
            if (severities != null)
            {
                foreach (var item in severities)
                {
                    // The incoming Order value is stored as OrderInList.
                    settings.Severities.Add(new AssessmentSeverityConfigurationItem()
                    {
                        Id = item.Id,
                        Name = item.Name,
                        Type = item.Type,
                        OrderInList = item.Order
                    });
                }
            }

            settings.SaveFeedbackSeverities(settingsBundle);

            UpdateScoresAfectedBySeverityUpdates(initialSeverityIds, settings, settingsBundle);
        }

        /// <summary>
        /// Replaces the scores wholesale and persists them, without checking them against the
        /// current categories or severities.
        /// </summary>
        public static void SaveScores(TranslationQualityAssessmentSettings settings,
            List<Score> scores, ISettingsBundle settingsBundle)
        {
            settings.Scores?.Clear();
            if (scores != null)
            {
                foreach (var item in scores)
                {
                    settings.Scores.Add(new AssessmentScoreItem()
                    {
                        CategoryId = item.CategoryId,
                        SeverityId = item.SeverityId,
                        ScoreValue = item.Value
                    });
                }
            }

            settings.SaveFeedbackScores(settingsBundle);
        }

        private static AssessmentCategoryConfigurationItem ConvertToSettingCategory(Category category)
        {
            return new AssessmentCategoryConfigurationItem()
            {
                Id = category.Id,
                Name = category.Name,
                Abbreviation = category.Abbreviation,
                Description = ConvertHardReturnToBreakTag(category.Description),
                CommentHint = category.CommentHint,
                CommentRequired = category.CommentRequired
            };
        }

        private static AssessmentSubCategoryConfigurationItem ConvertToSettingSubCategory(Category subCategory)
        {
            return new AssessmentSubCategoryConfigurationItem()
            {
                Id = subCategory.Id,
                Name = subCategory.Name,
                Abbreviation = subCategory.Abbreviation,
                Description = ConvertHardReturnToBreakTag(subCategory.Description),
                CommentHint = subCategory.CommentHint,
                CommentRequired = subCategory.CommentRequired
            };
        }

        private static string ConvertHardReturnToBreakTag(string value)
        {
            // Only CRLF pairs are converted, so a lone "\n" is left as it is.
            return value.Replace("\r\n", "<br/>");
        }

        private static void UpdateScoresAfectedByCategoryUpdates(
            IEnumerable<Guid> initialCategoryIds,
            TranslationQualityAssessmentSettings settings,
            ISettingsBundle settingsBundle)
        {
            IEnumerable<Guid> updatedCategoryIds = GetAllGuidsFromCategoryList(settings.Categories);

            // A deferred query that runs again on each later use. It stays stable because both
            // inputs are lists built before this point.
            IEnumerable<Guid> deletedIds = initialCategoryIds.Except(updatedCategoryIds);
            // Returns early, without saving again, when no category was deleted or no score refers
            // to a deleted id.
            if (deletedIds.Count() == 0 || settings.Scores == null
                || !settings.Scores.Any(score => deletedIds.Contains(score.CategoryId)))
            {
                return;
            }

            // A copy is needed because UpdateScores clears settings.Scores before it adds the kept
            // items back.
            List<AssessmentScoreItem> scoresNotAfectedByCategoryUpdates =
                settings.Scores.ToList();

            scoresNotAfectedByCategoryUpdates.RemoveAll(score => deletedIds.Contains(score.CategoryId));

            UpdateScores(settings, settingsBundle, scoresNotAfectedByCategoryUpdates);
        }

        private static void UpdateScores(TranslationQualityAssessmentSettings settings,
            ISettingsBundle settingsBundle,
            IEnumerable<AssessmentScoreItem> scores)
        {
            // Clears the list and adds the items back in their given order, then saves.
            settings.Scores.Clear();
            foreach (var item in scores)
            {
                settings.Scores.Add(item);
            }

            settings.SaveFeedbackScores(settingsBundle);
        }

        private static void UpdateScoresAfectedBySeverityUpdates(IEnumerable<Guid> initialSeverityIds,
            TranslationQualityAssessmentSettings settings,
            ISettingsBundle settingsBundle)
        {
            List<Guid> updatedSeverityIds =
                settings.Severities.Select(s => s.Id).ToList();

            List<Guid> deletedIds =
                initialSeverityIds.Except(updatedSeverityIds).ToList();

            if (deletedIds.Count() == 0 || settings.Scores == null
                || !settings.Scores.Any(score => deletedIds.Contains(score.SeverityId)))
            {
                return;
            }

            List<AssessmentScoreItem> scoresNotAfectedBySeverityUpdates =
                settings.Scores.ToList();

            // Unlike the category path, this keeps only scores whose severity is in the new list.
            // With old {S1, S2} and new {S1}, scores for S2 are dropped, and so is a score for S9,
            // an id found in neither list.
            scoresNotAfectedBySeverityUpdates = scoresNotAfectedBySeverityUpdates.Where(
                score => updatedSeverityIds.Contains(score.SeverityId)).ToList();

            UpdateScores(settings, settingsBundle, scoresNotAfectedBySeverityUpdates);
        }

        /// <summary>
        /// Flattens the ids into one list with each top-level id followed by its subcategory ids. A
        /// category with null or empty subcategories adds only its own id.
        /// </summary>
        private static IEnumerable<Guid> GetAllGuidsFromCategoryList(
            AssessmentCategoryConfigurationList categoryList)
        {
            var result = new List<Guid>();

            foreach (var category in categoryList)
            {
                if (category.SubCategories == null ||
                    category.SubCategories.Count == 0)
                {
                    result.Add(category.Id);
                    continue;
                }

                result.Add(category.Id);
                foreach (var subCategory in category.SubCategories)
                {
                    result.Add(subCategory.Id);
                }
            }

            return result;
        }
    }
}
