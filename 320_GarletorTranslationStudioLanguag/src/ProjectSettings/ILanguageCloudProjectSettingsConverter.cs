/*
 * Applies cloud project settings to a local IProject. The settings come from either a downloaded
 * project model or a settings-and-file-types response. Sync updates have a separate entry point.
 */
using Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.ApiClientSdk.StudioBFF.ResponseModels;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectSettings
{
	public interface ILanguageCloudProjectSettingsConverter
	{
		void SetSettings(IProject project, ProjectModelDownload languageCloudProject);
		void SetSettings(IProject project, ProjectSettingsAndFileTypes settingsAndFileTypes);
		void SetSettingsForSyncUpdate(IProject project, ProjectModelDownload languageCloudProject);
	}
}
