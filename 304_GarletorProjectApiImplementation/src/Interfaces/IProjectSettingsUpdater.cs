/*
 * Declares edits to a project's settings bundle: suppressing one setting, given its group id and
 * setting id, or importing a whole settings group.
 */
using Garletor.Core.Settings;

namespace Garletor.ProjectApi.Implementation.Interfaces
{
    public interface IProjectSettingsUpdater
    {
        void SuppressSetting(ISettingsBundle projectSettings, string settingGroupId, string settingId);

        void ImportSetting(ISettingsBundle projectSettings, ISettingsGroup newSettingsGroup);
    }
}
