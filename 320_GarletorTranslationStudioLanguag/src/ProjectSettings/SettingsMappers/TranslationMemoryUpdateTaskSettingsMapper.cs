/*
 * Applies the cloud project's TM update task options to the local project's
 * TranslationMemoryUpdateTaskSettings group: how existing translation units are handled, and which
 * confirmation levels' segments are sent to the TM. MapProjectSettings suspends the group's
 * events, sets the import option and then the seven confirmation-level flags, and resumes events
 * in a finally block. Errors are logged and not rethrown. A failure part-way can therefore leave
 * the import option set while the flags keep their earlier values.
 */
using System.Linq;
using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.StudioBFF.Models;
using Models = Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Garletor.ProjectApi.Settings.SettingTypes;
using Garletor.TranslationStudio.LanguageCloud.ProjectSettings.SettingsMappingInfrastructure;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectSettings.SettingsMappers
{
	internal class TranslationMemoryUpdateTaskSettingsMapper : IProjectSettingsMapper
	{
		private readonly Models.ProjectSettings _projectSettings;
		private readonly ILogger _log;
		private readonly IProject _project;

		public TranslationMemoryUpdateTaskSettingsMapper(IProject project, Models.ProjectSettings projectSettings, ILogger log)
		{
			_project = project;
			_projectSettings = projectSettings;
			_log = log;
		}

		public void MapProjectSettings()
		{
			// A missing piece, including the project itself, makes this a no-op.
			if (_project == null || _projectSettings == null || _projectSettings.UpdateTmSettings == null) return;
			var tmUpdateTaskSettings = _project.Settings.GetSettingsGroup<TranslationMemoryUpdateTaskSettings>();

			try
			{
				tmUpdateTaskSettings.SuspendEvents();

				SetTmImportOption(tmUpdateTaskSettings, _projectSettings.UpdateTmSettings.ExistingTUsUpdateMode);

				SetConfirmationLevels(tmUpdateTaskSettings, _projectSettings.UpdateTmSettings.ConfirmationLevels);
			}
			catch (System.Exception ex)
			{
				// The exception is swallowed after logging, so callers see no failure.
				_log.LogError(ex, "An error occurred converting Cloud TM Update Task project settings to TM settings");
			}

			finally
			{
				// Runs on success and on failure alike, so events are resumed even when a step
				// above throws.
				tmUpdateTaskSettings.ResumeEvents();
			}
		}

		/// <summary>
		/// Each flag is true only when the array contains its level, and a null or empty array sets
		/// all seven to false. For example, [Translated, ApprovedSignOff] turns on the translated
		/// and approved sign-off flags and clears the other five.
		/// </summary>
		private void SetConfirmationLevels(TranslationMemoryUpdateTaskSettings tmUpdateTaskSettings,
			ConfirmationLevel[] confirmationLevels)
		{
			tmUpdateTaskSettings.UpdateWithUnspecifiedSegments.Value =
				confirmationLevels != null && confirmationLevels.Contains(ConfirmationLevel.Unspecified);
			tmUpdateTaskSettings.UpdateWithDraftSegments.Value = confirmationLevels != null && confirmationLevels.Contains(ConfirmationLevel.Draft);
			tmUpdateTaskSettings.UpdateWithTranslatedSegments.Value = confirmationLevels != null && confirmationLevels.Contains(ConfirmationLevel.Translated);
			tmUpdateTaskSettings.UpdateWithRejectedTranslationSegments.Value = confirmationLevels != null && confirmationLevels.Contains(ConfirmationLevel.RejectedTranslation);
			tmUpdateTaskSettings.UpdateWithApprovedTranslationSegments.Value = confirmationLevels != null && confirmationLevels.Contains(ConfirmationLevel.ApprovedTranslation);
			tmUpdateTaskSettings.UpdateWithRejectedSignOffSegments.Value = confirmationLevels != null && confirmationLevels.Contains(ConfirmationLevel.RejectedSignOff);
			tmUpdateTaskSettings.UpdateWithApprovedSignOffSegments.Value = confirmationLevels != null && confirmationLevels.Contains(ConfirmationLevel.ApprovedSignOff);
		}


		private void SetTmImportOption(TranslationMemoryUpdateTaskSettings tmUpdateTaskSettings, TranslationUnitUpdateMode? existingTUsUpdateMode)
		{
			// Unlike a null confirmation list, a null mode leaves the stored import option
			// unchanged. A value with no matching case below also falls through without a change.
			if (existingTUsUpdateMode == null) return;
			switch (existingTUsUpdateMode)
			{	
				case TranslationUnitUpdateMode.AddNew:
					tmUpdateTaskSettings.TmImportOptions.Value = TmImportOption.AlwaysAddNewTranslation;
					break;
				case TranslationUnitUpdateMode.Merge:
					tmUpdateTaskSettings.TmImportOptions.Value = TmImportOption.MergeTranslation;
					break;
				case TranslationUnitUpdateMode.KeepMostRecent:
					tmUpdateTaskSettings.TmImportOptions.Value = TmImportOption.KeepMostRecentTranslation;
					break;
				case TranslationUnitUpdateMode.KeepOldest:
					tmUpdateTaskSettings.TmImportOptions.Value = TmImportOption.KeepOldestTranslation;
					break;
				case TranslationUnitUpdateMode.Overwrite:
					tmUpdateTaskSettings.TmImportOptions.Value = TmImportOption.OverwriteExistingTranslation;
					break;
			}
		}
	}
}
