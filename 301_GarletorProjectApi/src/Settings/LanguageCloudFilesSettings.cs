/*
 * Settings group holding a single list of file metadata items, read and written under the
 * FilesMetadata setting id through the group's GetSetting lookup.
 */
using Garletor.Core.Settings;
using Garletor.ProjectApi.Settings.SettingTypes;

namespace Garletor.ProjectApi.Settings
{
    public class LanguageCloudFilesSettings : SettingsGroup
    {
        private const string FILESMETADATA = "FilesMetadata";

        public FileMetadataItemList FilesMetadata
        {
            get { return (FileMetadataItemList)GetSetting<FileMetadataItemList>(FILESMETADATA); }
            set { GetSetting<FileMetadataItemList>(FILESMETADATA).Value = value; }
        }
    }
}
