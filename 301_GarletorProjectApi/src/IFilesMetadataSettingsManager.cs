using System;
using Garletor.Core.Settings;

namespace Garletor.ProjectApi
{
    /// <summary>
    /// manages the files metadata settings for a project
    /// </summary>
    public interface IFilesMetadataSettingsManager
    {
        /// <summary>
        /// project settings storing the files metadata
        /// </summary>
        Garletor.Core.Settings.ISettingsBundle ProjectSettings { get; }
        /// <summary>
        /// sets the file metadata for a project file identified by the given file guid
        /// </summary>
        /// <param name="fileId">file id</param>
        /// <param name="version">file version</param>
        /// <param name="origin">file origin</param>
        /// <param name="timeStamp">file time stamp</param>
        /// <param name="crcValue">file CRC value</param>
		void SetFileMetadata(Guid fileId, int version, string origin, string timeStamp, uint crcValue, string originalBcmDoucmentPath);
        /// <summary>
        /// gets the file metadata settings for the identified file 
        /// </summary>
        /// <returns>files settings items representing file metadata</returns>
        Garletor.ProjectApi.Settings.SettingTypes.FileMetadataItem GetFileMetadata(Guid fileId);
    }
}
