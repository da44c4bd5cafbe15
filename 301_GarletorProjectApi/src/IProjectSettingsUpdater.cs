/*
 * Declares two edits on a project settings bundle: suppressing one setting by group id and setting
 * id, and importing a whole settings group.
 */
using Garletor.Core.Settings;

namespace Garletor.ProjectApi
{
	public interface IProjectSettingsUpdater
	{
		void SuppressSetting(ISettingsBundle projectSettings, string settingGroupId, string settingId);

		void ImportSetting(ISettingsBundle projectSettings, Garletor.Core.Settings.ISettingsGroup newSettingsGroup);
	}
}
