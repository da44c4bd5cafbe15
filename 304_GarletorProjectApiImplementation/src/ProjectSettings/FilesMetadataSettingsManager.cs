using System;
using System.Linq;
using Garletor.Core.Settings;
using Garletor.ProjectApi.Settings;
using Garletor.ProjectApi.Settings.SettingTypes;

namespace Garletor.ProjectApi.Implementation.ProjectSettings
{
    /// <summary>
    /// Keeps the cloud metadata of a project's files (version, origin, time stamp, checksum and the path of the
    /// document downloaded last) in the project's cloud files settings, one item a file.
    /// </summary>
    public class FilesMetadataSettingsManager : IFilesMetadataSettingsManager
    {
        private readonly IProject _project;

        public FilesMetadataSettingsManager(IProject project)
        {
            _project = project;
        }

        public ISettingsBundle ProjectSettings => _project.Settings;

        private LanguageCloudFilesSettings FilesSettings => ProjectSettings.GetSettingsGroup<LanguageCloudFilesSettings>();

        public void SetFileMetadata(Guid fileId, int version, string origin, string timeStamp, uint crcValue, string originalBcmDoucmentPath)
        {
            var items = new FileMetadataItemList();
            items.AddRange(((FileMetadataItemList)FilesSettings.FilesMetadata ?? new FileMetadataItemList()).Where(item => item.Id != fileId));
            items.Add(new FileMetadataItem
            {
                Id = fileId,
                Version = version,
                Origin = origin,
                TimeStamp = timeStamp,
                CrcValue = crcValue,
                OriginalBcmDocumentPath = originalBcmDoucmentPath
            });
            FilesSettings.FilesMetadata = items;
        }

        public FileMetadataItem GetFileMetadata(Guid fileId)
        {
            return ((FileMetadataItemList)FilesSettings.FilesMetadata)?.FirstOrDefault(item => item.Id == fileId);
        }
    }
}
