/*
 * Maps translation memory subsegment search settings and a search condition onto the settings
 * model for a translation service request. The numeric thresholds become strings, match types
 * become the names "Baseline" or "Full", and the condition narrows to None or FilterOut. Token and
 * alignment data are requested on every call.
 */
using System.Linq;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels.Enums;
using Garletor.LanguagePlatform.TranslationMemory;
using SubsegmentTranslationSettings = Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels.SubsegmentTranslationSettings;

namespace Garletor.BestMatchService.TranslationProvider.Converters;

internal class SubsegmentSearchSettingsExtractor
{
	/// <summary>
	/// A null SubsegmentMatchTypes yields a null array, not an empty one, while a null
	/// subsegmentSearchSettings throws because its members are read directly.
	/// </summary>
	public static SubsegmentTranslationSettings ExtractSubsegmentSearchSettings
		(SubsegmentSearchSettings subsegmentSearchSettings, SubsegmentSearchCondition searchCondition)
	{
		return new SubsegmentTranslationSettings
		{
			MinBaselineMatchSignificantTokens = subsegmentSearchSettings.MinTM_TDBSignificantFeatures.ToString(),
			MinBaselineMatchTokens = subsegmentSearchSettings.MinTM_TDBFeatures.ToString(),
			MinFullMatchSignificantTokens = subsegmentSearchSettings.MinSignificantFeatures.ToString(),
			MinFullMatchTokens = subsegmentSearchSettings.MinFeatures.ToString(),
			SubsegmentMatchTypes = subsegmentSearchSettings.SubsegmentMatchTypes?.Select(ConvertSubsegmentMatchType)
				.ToArray(),
			AdvancedTokenizationLegacyScoring = subsegmentSearchSettings.AdvancedTokenizationLegacyScoring,
			Condition = ConvertSettingsCondition(searchCondition),
			IncludeTokens = true,
			IncludeAlignmentData = true
		};
	}

	private static string ConvertSubsegmentMatchType(SubsegmentMatchType type)
	{
		// Every match type other than Baseline becomes "Full".
		return type == SubsegmentMatchType.Baseline ? "Baseline" : "Full";
	}

	private static SubsegmentTranslationSettingsCondition ConvertSettingsCondition(SubsegmentSearchCondition condition)
	{
		// Every condition other than None becomes FilterOut.
		return condition == SubsegmentSearchCondition.None
			? SubsegmentTranslationSettingsCondition.None
			: SubsegmentTranslationSettingsCondition.FilterOut;
	}
}
