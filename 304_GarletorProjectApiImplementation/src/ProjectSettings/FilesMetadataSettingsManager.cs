using System;
using System.Linq;
using Garletor.Core.Settings;
using Garletor.ProjectApi.Settings;
using Garletor.ProjectApi.Settings.SettingTypes;

namespace Garletor.ProjectApi.Implementation.ProjectSettings
{
	/// <summary>
	/// Keeps, in a project's settings, what the project knows of its files' versions on the cloud: each file's
	/// version, origin, time stamp, checksum and the path of its original content model document.
	/// </summary>
	public class FilesMetadataSettingsManager : IFilesMetadataSettingsManager
	{
		private readonly IProject _project;

		public FilesMetadataSettingsManager(IProject project)
		{
			_project = project ?? throw new ArgumentNullException(nameof(project));
		}

		public ISettingsBundle ProjectSettings => _project.Settings;

		/// <summary>Keeps the file's metadata in place of what it had, and saves the project.</summary>
		public void SetFileMetadata(Guid fileId, int version, string origin, string timeStamp, uint crcValue, string originalBcmDoucmentPath)
		{
			var settings = ProjectSettings.GetSettingsGroup<LanguageCloudFilesSettings>();
			var filesMetadata = new FileMetadataItemList();
			filesMetadata.AddRange((settings.FilesMetadata ?? new FileMetadataItemList()).Where(item => item.Id != fileId));
			filesMetadata.Add(new FileMetadataItem
			{
				Id = fileId,
				Version = version,
				Origin = origin,
				TimeStamp = timeStamp,
				CrcValue = crcValue,
				OriginalBcmDocumentPath = originalBcmDoucmentPath
			});
			settings.FilesMetadata = filesMetadata;
			_project.Save();
		}

		/// <summary>The file's metadata, or null when the project keeps none for it.</summary>
		public FileMetadataItem GetFileMetadata(Guid fileId)
		{
			return ProjectSettings.GetSettingsGroup<LanguageCloudFilesSettings>().FilesMetadata?.FirstOrDefault(item => item.Id == fileId);
		}
	}
}
