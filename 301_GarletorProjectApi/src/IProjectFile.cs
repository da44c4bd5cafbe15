using System;
using Garletor.Core.Globalization;
using Garletor.ProjectApi.Server;

namespace Garletor.ProjectApi
{
    /// <summary>
    /// A file of a project, in one language.
    /// </summary>
    public interface IProjectFile : IObjectWithSettings
    {
        /// <summary>
        /// Identifies the file in the project; it stays the same when a new version is added.
        /// </summary>
        Guid Guid { get; }

        /// <summary>
        /// The project the file belongs to.
        /// </summary>
        IProject Project { get; }

        /// <summary>
        /// The file's name.
        /// </summary>
        string Filename { get; }

        /// <summary>
        /// The project-relative folder of the file, without the file name.
        /// </summary>
        string PathInProject { get; }

        /// <summary>
        /// The project-relative path of the file.
        /// </summary>
        string FilenameInProject { get; }

        /// <summary>
        /// The path of the file's latest version on this machine.
        /// </summary>
        string LocalFilePath { get; }

        /// <summary>
        /// The language of this file.
        /// </summary>
        Language Language { get; }

        FileRole FileRole { get; set; }

        /// <summary>
        /// The name of the file's file type.
        /// </summary>
        string FileTypeName { get; }

        /// <summary>
        /// The id of the file type definition that reads the file.
        /// </summary>
        string FileTypeDefinitionId { get; }

        IFileTypeInformation FileTypeInformation { get; }

        /// <summary>
        /// The definition of the file type that reads the file, from the project's file type manager; setting it
        /// sets <see cref="FileTypeDefinitionId"/>. Null while the file has no file type.
        /// </summary>
        Garletor.FileTypeSupport.Framework.IntegrationApi.IFileTypeDefinition FilterDefinition { get; set; }

        /// <summary>
        /// The latest time a new version of the file was added.
        /// </summary>
        DateTime LastChanged { get; }

        /// <summary>
        /// Size of the file in bytes.
        /// </summary>
        long Size { get; }

        LocalFileState LocalFileState { get; }

        bool IsCanceled { get; }

        bool CheckedOut { get; }

        bool CheckedOutToMe { get; }

        bool CheckedOutToAnotherUser { get; }

        bool IsCheckedOutOnline { get; }

        IUser CheckedOutTo { get; }

        DateTime? CheckedOutAt { get; }

        IFileAssignmentInfo[] FileAssignments { get; }

        bool IsTaskFileAssignedToMe(bool includeCompleted);

        /// <summary>
        /// Records a new size of the file in bytes.
        /// </summary>
        void UpdateFileSize(long size);

        /// <summary>
        /// Copies the latest version of the file into the download folder, keeping its folder in
        /// the project, and returns the path of the copy.
        /// </summary>
        string DownloadLatestVersion(string downloadRootFolder);

        void DownloadLatestServerVersion(EventHandler<DataTransferEventArgs> progress, bool checkOut);

        void ForceKeepLocalChanges();

        /// <summary>
        /// The files of the project's tasks that are this file, oldest task first.
        /// </summary>
        ITaskFile[] TaskFileHistory { get; }
    }
}
