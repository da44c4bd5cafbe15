/*
 * Declares syncing a file type manager's settings with a given settings bundle.
 */
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.ProjectApi
{
	public interface ISettingsSyncronizer
	{
		void SyncFileTypeManagerSettings(IFileTypeManager manager, ISettingsBundle settingsBundle);
	}
}
