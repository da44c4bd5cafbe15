/*
 * Copies the cloud project's QA inconsistency options into the "QAVerificationSettings" group of
 * the local project's settings. MapProjectSettings loads the stored QA checker inconsistency
 * settings from that group, overwrites the mapped fields with the cloud values, and saves the
 * object back into the same bundle. When the cloud settings carry no inconsistency section,
 * nothing is read or written.
 */
using Garletor.ApiClientSdk.StudioBFF.Models;
using Models = Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.LanguageCloud.ProjectSettings.SettingsMappingInfrastructure;
using Garletor.Verification.QAChecker.Settings;
using InconsistenciesSettings = Garletor.ApiClientSdk.StudioBFF.Models.InconsistenciesSettings;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectSettings.SettingsMappers.QaCheckerSettingsMappers
{
	internal class InconsistenciesSettingsMapper : IProjectSettingsMapper
	{
		private readonly IProject _project;
		private readonly Models.ProjectSettings _projectSettings;

		public InconsistenciesSettingsMapper(IProject project, Models.ProjectSettings projectSettings)
		{
			_project = project;
			_projectSettings = projectSettings;
		}

		public void MapProjectSettings()
		{
			// A missing settings object, QA checker section or inconsistency section ends the
			// method here, and the stored values stay untouched.
			if (_projectSettings?.QACheckerSettings?.InconsistenciesSettings == null)
			{
				return;
			}

			var lcQAInconsistenciesSettings = _projectSettings.QACheckerSettings.InconsistenciesSettings;

			var settingsGroup = _project.Settings.GetSettingsGroup("QAVerificationSettings");
			var qaCheckerInconsistenciesSettings = new Garletor.Verification.QAChecker.Settings.InconsistenciesSettings();
			// Loading the stored values first means any property not assigned below is saved back
			// as it was loaded, rather than as a fresh object's default.
			qaCheckerInconsistenciesSettings.PopulateFromSettingsBundle(settingsGroup.SettingsBundle, null);
			qaCheckerInconsistenciesSettings.CheckRepeatedWords = lcQAInconsistenciesSettings.CheckRepeatedWords;
			qaCheckerInconsistenciesSettings.RepeatedWordsIgnoreNumbers = lcQAInconsistenciesSettings.RepeatedWordsIgnoreNumbers;
			qaCheckerInconsistenciesSettings.RepeatedWordsIgnoreCase = lcQAInconsistenciesSettings.RepeatedWordsIgnoreCase;
			qaCheckerInconsistenciesSettings.UneditedSegments = lcQAInconsistenciesSettings.CheckUneditedSegmentsFuzzy;
			qaCheckerInconsistenciesSettings.UneditedConfirmed = lcQAInconsistenciesSettings.UneditedAllSegmentsFuzzy;
			// UneditedNotConfirmed is always the negation of UneditedConfirmed, so exactly one is
			// true. UneditedAllSegmentsFuzzy = true gives Confirmed true and NotConfirmed false;
			// false gives the reverse.
			qaCheckerInconsistenciesSettings.UneditedNotConfirmed = !lcQAInconsistenciesSettings.UneditedAllSegmentsFuzzy;
			qaCheckerInconsistenciesSettings.UneditedSegmentsSelectedFuzzyOnly = lcQAInconsistenciesSettings.UneditedSegmentsSelectedFuzzyOnly;
			qaCheckerInconsistenciesSettings.UneditedConfirmedLevel = lcQAInconsistenciesSettings.UneditedConfirmedLevel;
			// Severity values are converted with ToQaCheckerInt before assignment, while the plain
			// flags above are copied as they are.
			qaCheckerInconsistenciesSettings.CheckRepeatedWordSeverity = lcQAInconsistenciesSettings.CheckRepeatedWordSeverity.ToQaCheckerInt();
			qaCheckerInconsistenciesSettings.UneditedConfirmedSeverity = lcQAInconsistenciesSettings.UneditedConfirmedSeverity.ToQaCheckerInt();
			qaCheckerInconsistenciesSettings.CheckInconsistencies = lcQAInconsistenciesSettings.CheckInconsistencies;
			qaCheckerInconsistenciesSettings.InconsistenciesIgnoreCase = lcQAInconsistenciesSettings.CheckInconsistenciesIgnoreCase;
			qaCheckerInconsistenciesSettings.InconsistenciesIgnoreTags = lcQAInconsistenciesSettings.CheckInconsistenciesIgnoreTags;
			qaCheckerInconsistenciesSettings.CheckInconsistenciesSeverity = lcQAInconsistenciesSettings.CheckInconsistenciesSeverity.ToQaCheckerInt();

			// Saving into the same group bundle it was loaded from is what persists the changes;
			// without it the edits stay on the local object only.
			qaCheckerInconsistenciesSettings.SaveToSettingsBundle(settingsGroup.SettingsBundle, null);
		}
	}
}
