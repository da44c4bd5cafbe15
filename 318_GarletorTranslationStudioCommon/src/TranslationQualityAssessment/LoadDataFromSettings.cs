/*
 * Converts assessment settings items into the category, severity and score models used here. Each
 * public static method walks its input and hands every item to a private converter. A null input
 * sequence yields an empty list rather than null. Categories become CategoryEntryItem groups with
 * their subcategories attached. Missing ids are replaced by fresh GUIDs, so those items get
 * different ids on every load.
 */
using System;
using System.Collections.Generic;
using Garletor.ProjectApi.Settings.SettingTypes;

namespace Garletor.TranslationStudio.Common.TranslationQualityAssessment
{
	public class LoadDataFromSettings
	{
		public static List<CategoryEntryItem> ConvertSettingsToListOfCategories(IEnumerable<AssessmentCategoryConfigurationItem> feedbackCategories)
		{
			var returnList = new List<CategoryEntryItem>();

			if (feedbackCategories != null)
			{
				foreach (AssessmentCategoryConfigurationItem item in feedbackCategories)
				{
					var mainCategory = ConvertFromSettingCategory(item);
					// Main categories always get Guid.Empty as parent, whatever the setting holds.
					mainCategory.ParentId = Guid.Empty;
					var mainCategoryEntry = new CategoryEntryItem(mainCategory);

					if (item.SubCategories != null)
					{
						foreach (AssessmentSubCategoryConfigurationItem subCatSetting in item.SubCategories)
						{
							var subCategory = ConvertFromSettingCategory(subCatSetting);
							// The parent id is taken from the subcategory setting itself, not from
							// the enclosing main category's Id.
							subCategory.ParentId = subCatSetting.ParentId;
							mainCategoryEntry.AddSubCategory(subCategory);
						}
					}

					returnList.Add(mainCategoryEntry);
				}
			}

			return returnList;
		}

		private static Category ConvertFromSettingCategory(AssessmentBaseCategoryConfigurationItem settingCategory)
		{
			// An empty setting Id is replaced by Guid.NewGuid(). The description passes through
			// the break-tag conversion, and the other text fields are copied as they are.
			return new Category
			{
				Id = settingCategory.Id == Guid.Empty ? Guid.NewGuid() : settingCategory.Id,
				Name = settingCategory.Name,
				Abbreviation = settingCategory.Abbreviation,
				Description = ConvertBreakTagToHardReturn(settingCategory.Description),
				CommentHint = settingCategory.CommentHint,
				CommentRequired = settingCategory.CommentRequired,
			};
		}

		private static string ConvertBreakTagToHardReturn(string value)
		{
			// Turns each literal "<br/>" into CR LF, so "a<br/>b" becomes "a", a line break, then
			// "b".
			return value.Replace("<br/>", "\r\n");
		}

		// severities
		public static List<Severity> ConvertSettingsToSeverities(IEnumerable<AssessmentSeverityConfigurationItem> feedbackSeverities)
		{
			var returnList = new List<Severity>();
			int index = 0;

			if (feedbackSeverities != null)
			{
				foreach (AssessmentSeverityConfigurationItem item in feedbackSeverities)
				{
					// Incremented before use, so positions are 1-based: the third severity gets 3.
					index++;
					var severity = ConvertFromSettingsSeverity(index, item);
					returnList.Add(severity);
				}
			}

			return returnList;
		}

		private static Severity ConvertFromSettingsSeverity(int order, AssessmentSeverityConfigurationItem severitySetting)
		{
			var severity = new Severity();

			if (severitySetting.Id == Guid.Empty)
			{
				severity.Id = Guid.NewGuid();
			}
			else
			{
				severity.Id = severitySetting.Id;
			}


			severity.Name = severitySetting.Name;
			severity.Type = severitySetting.Type;
			// An OrderInList of 0 counts as unset, so the position is used instead. The second
			// item with OrderInList 0 gets Order 2, while one with OrderInList 5 keeps 5.
			severity.Order = severitySetting.OrderInList == 0 ? order : severitySetting.OrderInList;

			return severity;
		}

		// scores
		public static List<Score> ConvertSettingsToListOfScores(IEnumerable<AssessmentScoreItem> feedbackScores)
		{
			var returnList = new List<Score>();

			if (feedbackScores != null)
			{
				foreach (AssessmentScoreItem item in feedbackScores)
				{
					var score = ConvertFromSettingScore(item);
					returnList.Add(score);
				}
			}

			return returnList;
		}

		private static Score ConvertFromSettingScore(AssessmentScoreItem settingScore)
		{
			// A null item yields a null Score, which the caller still adds to the list.
			if (settingScore == null)
				return null;

			return new Score
			{
				CategoryId = settingScore.CategoryId,
				SeverityId = settingScore.SeverityId,
				Value = settingScore.ScoreValue
			};
		}
	}
}
