/*
 * Update-check settings: a nullable group-policy value that may be unset, user-editable flags, and
 * the update client file paths.
 */
namespace Garletor.Desktop.Platform.Implementation.Services
{
	internal interface IUpdateSettings
	{
		bool? CheckForUpdateGroupPolicy { get; }

		bool CheckForUpdateUserSetting { get; set; }

		bool AutomaticallyDownloadUpdate { get; set; }

		bool NoAutoUpdate { get; }

		string UpdateClientFilePath { get; }

		string FilteredUpdateFilePath { get; }
	}
}
