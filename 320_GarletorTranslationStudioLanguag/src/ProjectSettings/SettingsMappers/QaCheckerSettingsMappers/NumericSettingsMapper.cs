/*
 * Copies cloud QA number-check options (numbers, times, dates, measurements and their severities)
 * into a "QAVerificationSettings" group, either for the whole project or for one language
 * direction. MapProjectSettings writes into the project's settings bundle and
 * MapLanguageDirectionSettings into the given direction's bundle. Both hand off to SaveSettings,
 * which loads the stored values, applies PopulateSettings and saves them back. Each entry point
 * returns without writing when its numeric section is absent.
 */
using Garletor.ApiClientSdk.StudioBFF.Models;
using Models = Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.Core.Settings;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.LanguageCloud.ProjectSettings.SettingsMappingInfrastructure;
using Garletor.Verification.QAChecker.Settings;
using NumericSettings = Garletor.ApiClientSdk.StudioBFF.Models.NumericSettings;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectSettings.SettingsMappers.QaCheckerSettingsMappers
{
	internal class NumericSettingsMapper : IProjectSettingsMapper, ILanguageDirectionSettingsMapper
	{
		private readonly IProject _project;
		private readonly Models.ProjectSettings _projectSettings;

		public NumericSettingsMapper(IProject project, Models.ProjectSettings projectSettings)
		{
			_project = project;
			_projectSettings = projectSettings;
		}

		public void MapProjectSettings()
		{
			if (_projectSettings?.QACheckerSettings?.NumericSettings == null)
			{
				return;
			}

			var settingsBundle = _project.Settings;

			SaveSettings(settingsBundle, _projectSettings.QACheckerSettings.NumericSettings);
		}

		public void MapLanguageDirectionSettings(ILanguageDirection projectLanguageDirection,
			ProjectLanguageDirection cloudProjectLanguageDirection)
		{
			// Only the cloud side is checked here, so the caller must pass a non-null
			// projectLanguageDirection.
			if (cloudProjectLanguageDirection?.QACheckerSettings?.NumericSettings == null)
			{
				return;
			}

			var settingsBundle = projectLanguageDirection.Settings;

			SaveSettings(settingsBundle, cloudProjectLanguageDirection.QACheckerSettings.NumericSettings);
		}

		/// <summary>
		/// Both entry points share this method, so the same load, overwrite and save sequence runs
		/// whether the bundle belongs to the project or to a language direction. Properties not set
		/// in PopulateSettings keep their loaded values.
		/// </summary>
		private void SaveSettings(ISettingsBundle settingsBundle, NumericSettings lcQANumericSettings)
		{
			var settingsGroup = settingsBundle.GetSettingsGroup("QAVerificationSettings");
			var numbersSettings = new NumbersSettings();
			numbersSettings.PopulateFromSettingsBundle(settingsGroup.SettingsBundle, null);
			PopulateSettings(lcQANumericSettings, numbersSettings);
			numbersSettings.SaveToSettingsBundle(settingsGroup.SettingsBundle, null);
		}

		/// <summary>
		/// Copies the four check flags as they are and converts each of the four severities with
		/// ToQaCheckerInt.
		/// </summary>
		private void PopulateSettings(NumericSettings lcQANumbersSettings, NumbersSettings numbersSettings)
		{
			numbersSettings.CheckNumbers = lcQANumbersSettings.CheckNumbers;
			numbersSettings.CheckTimes = lcQANumbersSettings.CheckTimes;
			numbersSettings.CheckDates = lcQANumbersSettings.CheckDates;
			numbersSettings.CheckMeasurements = lcQANumbersSettings.CheckMeasurements;
			numbersSettings.CheckNumbersSeverity = lcQANumbersSettings.CheckNumbersSeverity.ToQaCheckerInt();
			numbersSettings.CheckTimesSeverity = lcQANumbersSettings.CheckTimesSeverity.ToQaCheckerInt();
			numbersSettings.CheckDatesSeverity = lcQANumbersSettings.CheckDatesSeverity.ToQaCheckerInt();
			numbersSettings.CheckMeasurementsSeverity = lcQANumbersSettings.CheckMeasurementsSeverity.ToQaCheckerInt();
		}
	}
}
