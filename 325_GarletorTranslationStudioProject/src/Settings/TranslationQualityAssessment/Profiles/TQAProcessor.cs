/*
 * Converts assessment settings to and from the serializable TQAProfile, field for field.
 * GetTQAProfile reads the fail criteria into the threshold and copies categories with their
 * subcategories, severities, scores and document types into lists. UpdateTQASettings does the
 * reverse and replaces each list in the settings with a new one, so nothing of the previous lists
 * survives an import. Ids are copied unchanged in both directions. This keeps each score's
 * CategoryId and SeverityId, and each subcategory's ParentId, pointing at the items copied with
 * them.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.ProjectApi.Settings;
using Garletor.ProjectApi.Settings.SettingTypes;
using Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.Profiles.Core;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.Profiles
{
    /// <summary>
    /// A profile holds the assessment settings item for item: the fail criteria as its threshold, the categories with
    /// their subcategories, the severities, the scores and the document types.
    /// </summary>
    internal class TQAProcessor : ITQAProcessor
    {
        public TQAProfile GetTQAProfile(TranslationQualityAssessmentSettings tqaSettings)
        {
            // Null subcategories, null document types and a null unit key are written as empty
            // lists and an empty string, so the profile carries no nulls in those places. Each
            // severity's OrderInList goes into Order.
            return new TQAProfile
            {
                Threshold = new Threshold
                {
                    LengthValue = tqaSettings.FailCriteriaLength.Value,
                    ScoreValue = tqaSettings.FailCriteriaScore.Value,
                    UnitKey = tqaSettings.FailCriteriaUnit.Value ?? string.Empty
                },
                Categories = tqaSettings.Categories.Select(category => new CategoryItem
                {
                    Id = category.Id,
                    Name = category.Name,
                    Abbreviation = category.Abbreviation,
                    CommentHint = category.CommentHint,
                    CommentRequired = category.CommentRequired,
                    Description = category.Description,
                    SubCategories = (category.SubCategories ?? Enumerable.Empty<AssessmentSubCategoryConfigurationItem>()).Select(sub => new SubCategoryItem
                    {
                        Id = sub.Id,
                        ParentId = sub.ParentId,
                        Name = sub.Name,
                        Abbreviation = sub.Abbreviation,
                        CommentHint = sub.CommentHint,
                        CommentRequired = sub.CommentRequired,
                        Description = sub.Description
                    }).ToList()
                }).ToList(),
                Severities = tqaSettings.Severities.Select(severity => new SeverityItem
                {
                    Id = severity.Id,
                    Name = severity.Name,
                    Type = severity.Type,
                    Score = severity.Score,
                    Order = severity.OrderInList
                }).ToList(),
                Scores = tqaSettings.Scores.Select(score => new ScoreItem
                {
                    CategoryId = score.CategoryId,
                    SeverityId = score.SeverityId,
                    ScoreValue = score.ScoreValue
                }).ToList(),
                DocumentTypes = (tqaSettings.DocumentTypes.Value ?? new DocumentTypeConfigurationList())
                    .Select(documentType => new DocumentTypeItem { Name = documentType.Name }).ToList()
            };
        }

        public void UpdateTQASettings(TQAProfile tqaProfile, TranslationQualityAssessmentSettings tqaSettings)
        {
            // The fail criteria are set through their Value, as DocumentTypes is below, while the
            // three lists are assigned as whole properties. ProfileSettingsViewModel.Save writes
            // those lists into the bundle separately.
            tqaSettings.FailCriteriaLength.Value = tqaProfile.Threshold.LengthValue;
            tqaSettings.FailCriteriaScore.Value = tqaProfile.Threshold.ScoreValue;
            tqaSettings.FailCriteriaUnit.Value = tqaProfile.Threshold.UnitKey;

            // Each list is built in full before it is assigned, so each settings property is
            // assigned once per import.
            var categories = new AssessmentCategoryConfigurationList();
            // Subcategories are copied with their ParentId, so each stays tied to the category
            // whose Id comes from the same profile entry.
            categories.AddRange(tqaProfile.Categories.Select(category => new AssessmentCategoryConfigurationItem
            {
                Id = category.Id,
                Name = category.Name,
                Abbreviation = category.Abbreviation,
                CommentHint = category.CommentHint,
                CommentRequired = category.CommentRequired,
                Description = category.Description,
                SubCategories = category.SubCategories.Select(sub => new AssessmentSubCategoryConfigurationItem
                {
                    Id = sub.Id,
                    ParentId = sub.ParentId,
                    Name = sub.Name,
                    Abbreviation = sub.Abbreviation,
                    CommentHint = sub.CommentHint,
                    CommentRequired = sub.CommentRequired,
                    Description = sub.Description
                }).ToList()
            }));
            tqaSettings.Categories = categories;

            var severities = new AssessmentSeverityConfigurationList();
            severities.AddRange(tqaProfile.Severities.Select(severity => new AssessmentSeverityConfigurationItem
            {
                Id = severity.Id,
                Name = severity.Name,
                Type = severity.Type,
                Score = severity.Score,
                OrderInList = severity.Order
            }));
            // OrderInList takes the profile's Order, mirroring the export above.
            tqaSettings.Severities = severities;

            var scores = new AssessmentScoreItemList();
            scores.AddRange(tqaProfile.Scores.Select(score => new AssessmentScoreItem
            {
                CategoryId = score.CategoryId,
                SeverityId = score.SeverityId,
                ScoreValue = score.ScoreValue
            }));
            // Scores refer to categories and severities only by id, so they match the imported
            // lists as long as the profile's ids agree.
            tqaSettings.Scores = scores;

            var documentTypes = new DocumentTypeConfigurationList();
            documentTypes.AddRange(tqaProfile.DocumentTypes.Select(documentType => new DocumentTypeConfigurationItem { Name = documentType.Name }));
            // Document types go into the setting's Value, replacing the list the document types
            // page shows once that page refreshes.
            tqaSettings.DocumentTypes.Value = documentTypes;
        }
    }
}
