/*
 * Declares factories for settings mappers. Project mappers are built from a downloaded project
 * model, a sync update or a settings-and-file-types response. Language direction mappers are built
 * from project settings and are then called for each local and cloud direction pair.
 */
using Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.ApiClientSdk.StudioBFF.ResponseModels;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectSettings.SettingsMappingInfrastructure
{
	public interface IProjectSettingsMapper
	{
		/// <summary>
		/// Takes no arguments, so every input must be supplied when the factory creates the mapper.
		/// </summary>
		void MapProjectSettings();
	}

	public interface ILanguageDirectionSettingsMapper
	{
		void MapLanguageDirectionSettings(ILanguageDirection projectLanguageDirection, ProjectLanguageDirection cloudProjectLanguageDirection);
	}

	public interface ISettingsMapperFactory
	{
		IProjectSettingsMapper CreateProjectSettingsMapper(IProject project,
			ProjectModelDownload languageCloudProject);
		IProjectSettingsMapper CreateProjectSettingsMapperForSyncUpdate(IProject project,
			ProjectModelDownload languageCloudProject);

		IProjectSettingsMapper CreateProjectSettingsMapper(IProject project,
			ProjectSettingsAndFileTypes settingsAndFileTypes);

		ILanguageDirectionSettingsMapper CreateLanguageDirectionSettingsMapper(IProject project,
			Garletor.ApiClientSdk.StudioBFF.Models.ProjectSettings projectSettings);
	}
}
