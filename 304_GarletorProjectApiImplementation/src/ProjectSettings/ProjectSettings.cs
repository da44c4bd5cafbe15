/*
 * Each property reads or writes one setting of the group by key through GetSetting, so values live
 * in the group's settings, not in fields of this class.
 */
using Garletor.Core.Settings;
using Garletor.ProjectApi.Settings.SettingTypes;

namespace Garletor.ProjectApi.Implementation.ProjectSettings
{
    /// <summary>
    /// What the implementation keeps in a project's own settings group: its account, origin and
    /// migration. It shares the group of the API's project settings, so the origin set here is
    /// the one those settings read.
    /// </summary>
    public class ProjectSettings : SettingsGroup
    {
        public string AccountId
        {
            // The key strings are what stored settings are looked up by; values stored under a
            // different key are not read.
            get { return GetSetting<string>("AccountId").Value; }
            set { GetSetting<string>("AccountId").Value = value; }
        }

        public string ShortAccountId
        {
            get { return GetSetting<string>("ShortAccountId").Value; }
            set { GetSetting<string>("ShortAccountId").Value = value; }
        }

        public string ProjectOrigin
        {
            // The key comes from the API's constant rather than a literal, which keeps both
            // classes on one setting.
            get { return GetSetting<string>(Garletor.ProjectApi.Settings.ProjectSettings.ProjectOriginSetting).Value; }
            set { GetSetting<string>(Garletor.ProjectApi.Settings.ProjectSettings.ProjectOriginSetting).Value = value; }
        }

        public string OfflineUserId
        {
            get { return GetSetting<string>("OfflineUserId").Value; }
            set { GetSetting<string>("OfflineUserId").Value = value; }
        }

        public string IconPath
        {
            get { return GetSetting<string>("IconPath").Value; }
            set { GetSetting<string>("IconPath").Value = value; }
        }

        public FolderStructureMigrationStatus FolderStructureMigration
        {
            // The setting is read and written as the enum itself.
            get { return GetSetting<FolderStructureMigrationStatus>("FolderStructureMigration").Value; }
            set { GetSetting<FolderStructureMigrationStatus>("FolderStructureMigration").Value = value; }
        }

        public MigrationData MigrationData
        {
            // A structured value read and written whole through one setting.
            get { return GetSetting<MigrationData>("MigrationData").Value; }
            set { GetSetting<MigrationData>("MigrationData").Value = value; }
        }
    }
}
