/*
 * Copies the cloud project's QA length-verification options into the local project's
 * "QAVerificationSettings" group. It loads the stored length settings, overwrites the mapped
 * fields and saves them back to the same bundle. It does nothing when the cloud settings have no
 * length-verification section.
 */
using Garletor.ApiClientSdk.StudioBFF.Models;
using Models = Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.LanguageCloud.ProjectSettings.SettingsMappingInfrastructure;
using Garletor.Verification.QAChecker.Settings;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectSettings.SettingsMappers.QaCheckerSettingsMappers
{
	internal class LengthVerificationSettingsMapper : IProjectSettingsMapper
	{
		private readonly IProject _project;
		private readonly Models.ProjectSettings _projectSettings;

		public LengthVerificationSettingsMapper(IProject project, Models.ProjectSettings projectSettings)
		{
			_project = project;
			_projectSettings = projectSettings;
		}

		public void MapProjectSettings()
		{
			if (_projectSettings?.QACheckerSettings?.LengthVerificationSettings == null)
			{
				return;
			}

			var lcQALengthVerificationsSettings = _projectSettings.QACheckerSettings.LengthVerificationSettings;

			var settingsGroup = _project.Settings.GetSettingsGroup("QAVerificationSettings");
			var qaCheckerLengthVerificationsSettings = new Garletor.Verification.QAChecker.Settings.LengthVerificationSettings();
			// Loading first keeps any property not assigned below at its stored value when the
			// object is saved.
			qaCheckerLengthVerificationsSettings.PopulateFromSettingsBundle(settingsGroup.SettingsBundle, null);
			qaCheckerLengthVerificationsSettings.CheckLengthLimitation = lcQALengthVerificationsSettings.CheckLengthLimitation;
			qaCheckerLengthVerificationsSettings.LengthLimitationSeverity = lcQALengthVerificationsSettings.LengthLimitationSeverity.ToQaCheckerInt();
			// The character limit is copied whichever verification type is selected, so it is kept
			// even when the filter limit is the active check.
			qaCheckerLengthVerificationsSettings.AbsoluteCharCountValue = lcQALengthVerificationsSettings.AbsoluteCharCountValue;
			// Only a value equal to "AbsoluteCharacterCount" turns on the absolute check. Any
			// other value turns on the filter length limit, so exactly one of the two flags ends
			// up true.
			if (lcQALengthVerificationsSettings.TargetSegmentsVerificationType.Equals("AbsoluteCharacterCount"))
			{
				qaCheckerLengthVerificationsSettings.CheckAbsoluteLength = true;
				qaCheckerLengthVerificationsSettings.CheckFilterLengthLimit = false;
			}
			else
			{
				qaCheckerLengthVerificationsSettings.CheckAbsoluteLength = false;
				qaCheckerLengthVerificationsSettings.CheckFilterLengthLimit = true;
			}
			qaCheckerLengthVerificationsSettings.SaveToSettingsBundle(settingsGroup.SettingsBundle, null);
		}
	}
}
