using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.ProjectApi.Server;
using Garletor.ProjectApi.Server.Model;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// A file of a local project in one language, with its versions. The latest version lies in
    /// the language's folder of the project; earlier versions are kept under the project's
    /// version folder.
    /// </summary>
    public class LanguageFile : ILanguageFile
    {
        internal const string VersionsFolder = ".versions";

        private readonly Project _project;
        private readonly Xml.ProjectFile _xmlProjectFile;
        private readonly Xml.LanguageFile _xmlLanguageFile;
        private ISettingsBundle _settings;

        internal LanguageFile(Project project, Xml.ProjectFile xmlProjectFile, Xml.LanguageFile xmlLanguageFile)
        {
            _project = project;
            _xmlProjectFile = xmlProjectFile;
            _xmlLanguageFile = xmlLanguageFile;
        }

        internal Xml.ProjectFile XmlProjectFile
        {
            get { return _xmlProjectFile; }
        }

        internal Xml.LanguageFile XmlLanguageFile
        {
            get { return _xmlLanguageFile; }
        }

        internal Project ProjectImpl
        {
            get { return _project; }
        }

        public Guid Guid
        {
            get { return _xmlLanguageFile.Guid; }
        }

        public Guid ProjectFileGuid
        {
            get { return _xmlProjectFile.Guid; }
        }

        public IProject Project
        {
            get { return _project; }
        }

        public string Filename
        {
            get { return _xmlProjectFile.Name; }
        }

        public string PathInProject
        {
            get { return _xmlProjectFile.Path ?? string.Empty; }
        }

        public string FolderInProject
        {
            get { return PathInProject; }
        }

        public string FilenameInProject
        {
            get { return Path.Combine(PathInProject, Filename); }
        }

        /// <summary>
        /// The name of the latest version's file, which changes when a file of another type
        /// replaces the original (a bilingual file for a native one, say).
        /// </summary>
        public string CurrentFilename
        {
            get { return LatestXmlFileVersion == null ? Filename : LatestXmlFileVersion.FileName; }
        }

        public Language Language
        {
            get { return new Language(_xmlLanguageFile.LanguageCode); }
        }

        public bool IsSource
        {
            get { return Language.Equals(Language, _project.SourceLanguage); }
        }

        public FileRole FileRole
        {
            get { return EnumConvert.ConvertFileRole(_xmlProjectFile.Role); }
            set { _xmlProjectFile.Role = EnumConvert.ConvertFileRole(value); }
        }

        public string FileTypeName
        {
            get { return Path.GetExtension(CurrentFilename); }
        }

        public string FileTypeDefinitionId
        {
            get { return _xmlProjectFile.FilterDefinitionId; }
            internal set { _xmlProjectFile.FilterDefinitionId = value; }
        }

        /// <summary>
        /// The file type information of the older project API, which local projects do not keep.
        /// </summary>
        public IFileTypeInformation FileTypeInformation
        {
            get { return null; }
        }

        /// <summary>
        /// The definition of the project's file type manager that has the file's file type id.
        /// </summary>
        public IFileTypeDefinition FilterDefinition
        {
            get
            {
                IFileTypeManager manager = _project.FileTypeConfiguration.FilterManager;
                return string.IsNullOrEmpty(FileTypeDefinitionId) || manager == null ? null : manager.FindFileTypeDefinition(new FileTypeDefinitionId(FileTypeDefinitionId));
            }
            set { FileTypeDefinitionId = value == null ? null : value.FileTypeInformation.FileTypeDefinitionId.Id; }
        }

        public ILanguageDirection LanguageDirection
        {
            get { return IsSource ? null : _project.GetLanguageDirection(_project.SourceLanguage, Language); }
        }

        public ILanguageFile SourceLanguageFile
        {
            get { return IsSource ? this : _project.GetLanguageFile(_xmlProjectFile, _project.SourceLanguage); }
        }

        public ILanguageFile[] TargetLanguageFiles
        {
            get { return IsSource ? _project.GetLanguageFiles(_xmlProjectFile).Where(f => !f.IsSource).ToArray() : new ILanguageFile[0]; }
        }

        public bool HasTargetLanguageFiles
        {
            get { return TargetLanguageFiles.Length > 0; }
        }

        public Language[] SpecificTargetLanguages
        {
            get { return _xmlProjectFile.SpecificTargetLanguages.Select(c => new Language(c)).ToArray(); }
            set { _xmlProjectFile.SpecificTargetLanguages = value == null ? new List<string>() : value.Select(l => l.IsoAbbreviation).ToList(); }
        }

        /// <summary>
        /// The file's settings, inheriting those of its language direction (or of the project
        /// for a source file).
        /// </summary>
        public ISettingsBundle Settings
        {
            get
            {
                if (_settings == null)
                {
                    if (_xmlLanguageFile.SettingsBundleGuid == Guid.Empty)
                    {
                        _xmlLanguageFile.SettingsBundleGuid = Guid.NewGuid();
                    }
                    ILanguageDirection languageDirection = LanguageDirection;
                    ISettingsBundle parent = languageDirection != null ? languageDirection.Settings : _project.Settings;
                    _settings = _project.Repository.SettingsBundles.GetSettingsBundle(_xmlLanguageFile.SettingsBundleGuid, parent);
                }
                return _settings;
            }
            set
            {
                if (_xmlLanguageFile.SettingsBundleGuid == Guid.Empty)
                {
                    _xmlLanguageFile.SettingsBundleGuid = Guid.NewGuid();
                }
                _project.Repository.SettingsBundles.ImportSettingsBundle(_xmlLanguageFile.SettingsBundleGuid, value);
                _settings = null;
            }
        }

        internal Xml.FileVersion LatestXmlFileVersion
        {
            get { return _xmlLanguageFile.FileVersions.OrderBy(v => v.VersionNumber).LastOrDefault(); }
        }

        /// <summary>
        /// The path of the latest version on this machine.
        /// </summary>
        public virtual string LocalFilePath
        {
            get { return LatestXmlFileVersion == null ? null : _project.MakeAbsolutePath(LatestXmlFileVersion.PhysicalPath); }
        }

        public DateTime LastChanged
        {
            get { return LatestXmlFileVersion == null ? DateTime.MinValue : LatestXmlFileVersion.CreatedAt.ToLocalTime(); }
        }

        public long Size
        {
            get { return LatestXmlFileVersion == null ? 0 : LatestXmlFileVersion.Size; }
        }

        public void UpdateFileSize(long size)
        {
            if (LatestXmlFileVersion != null)
            {
                LatestXmlFileVersion.Size = size;
            }
        }

        /// <summary>
        /// Whether the file is where the project says; local projects have no server state.
        /// </summary>
        public LocalFileState LocalFileState
        {
            get
            {
                string path = LocalFilePath;
                return path != null && File.Exists(path) ? LocalFileState.Exists : LocalFileState.Missing;
            }
        }

        /// <summary>
        /// A published project's file the server has said is canceled, as its server state keeps.
        /// </summary>
        public bool IsCanceled
        {
            get { return _project.IsPublished && ServerState.IsCanceled.Value; }
        }

        /// <summary>
        /// A published project's file is checked out to the server user its server state names.
        /// </summary>
        public bool CheckedOut
        {
            get { return _project.IsPublished && !string.IsNullOrEmpty(ServerState.CheckedOutTo.Value); }
        }

        public bool CheckedOutToMe
        {
            get { return CheckedOut && string.Equals(ServerState.CheckedOutTo.Value, _project.PublishProjectOperation.ServerUserName, StringComparison.OrdinalIgnoreCase); }
        }

        public bool CheckedOutToAnotherUser
        {
            get { return CheckedOut && !CheckedOutToMe; }
        }

        public bool IsCheckedOutOnline
        {
            get { return false; }
        }

        public IUser CheckedOutTo
        {
            get { return CheckedOut ? _project.GetUser(ServerState.CheckedOutTo.Value) : null; }
        }

        public DateTime? CheckedOutAt
        {
            get { return CheckedOut ? ServerState.CheckedOutAt.Value : null; }
        }

        private LanguageFileServerStateSettings ServerState
        {
            get { return Settings.GetSettingsGroup<LanguageFileServerStateSettings>(); }
        }

        /// <summary>
        /// A published project's file is assigned in the phases its server state names.
        /// </summary>
        public IFileAssignmentInfo[] FileAssignments
        {
            get
            {
                return _project.IsPublished
                    ? ServerState.Assignments.Value.Select(a => (IFileAssignmentInfo)new FileAssignmentInfo(_project, a)).ToArray()
                    : new IFileAssignmentInfo[0];
            }
        }

        public bool IsLatestVersionAutoUploaded
        {
            get { return LatestXmlFileVersion != null && LatestXmlFileVersion.IsAutoUpload; }
        }

        /// <summary>
        /// Whether a manual task of the project assigned to the current user holds the file.
        /// </summary>
        public bool IsTaskFileAssignedToMe(bool includeCompleted)
        {
            IUser me = _project.ProjectsProvider.UserProvider.CurrentUser;
            return _project.ManualTasks.Any(t => Equals(t.AssignedTo, me)
                && (includeCompleted || t.Status != TaskStatus.Completed)
                && t.Files.Any(f => f.ProjectFile != null && f.ProjectFile.Guid == Guid));
        }

        public IFileRevision LatestRevision
        {
            get { return LatestXmlFileVersion == null ? null : new FileRevision(this, LatestXmlFileVersion); }
        }

        /// <summary>
        /// Local projects have no server, so there is no server revision.
        /// </summary>
        public IFileRevision LatestServerRevision
        {
            get { return null; }
        }

        public IFileRevision CurrentServerRevision
        {
            get { return null; }
        }

        public IFileRevision[] Revisions
        {
            get { return _xmlLanguageFile.FileVersions.OrderBy(v => v.VersionNumber).Select(v => (IFileRevision)new FileRevision(this, v)).ToArray(); }
        }

        /// <summary>
        /// Copies the latest version into the download folder, keeping its folder in the project.
        /// </summary>
        public string DownloadLatestVersion(string downloadRootFolder)
        {
            string target = Path.Combine(Path.Combine(downloadRootFolder, PathInProject), CurrentFilename);
            Util.CopyFile(LocalFilePath, target);
            return target;
        }

        /// <summary>
        /// Local projects have no server to download from; the file on this machine is the latest.
        /// </summary>
        public void DownloadLatestServerVersion(EventHandler<DataTransferEventArgs> progress, bool checkOut)
        {
        }

        public void ForceKeepLocalChanges()
        {
        }

        public void UploadNewVersion(string filePath, string comment)
        {
            // A file a task wrote where its new version goes is read whole first, as that path is written again.
            string targetPath = Path.Combine(_project.GetLanguageFolder(Language, PathInProject), Path.GetFileName(filePath));
            using (Stream stream = string.Equals(Path.GetFullPath(filePath), Path.GetFullPath(targetPath), StringComparison.Ordinal)
                ? new MemoryStream(File.ReadAllBytes(filePath)) : File.OpenRead(filePath))
            {
                UploadNewVersion(stream, Path.GetFileName(filePath), File.GetLastWriteTimeUtc(filePath), comment);
            }
        }

        public void UploadNewVersion(Stream inputStream, DateTime lastChangeTimestamp, string comment)
        {
            UploadNewVersion(inputStream, CurrentFilename, lastChangeTimestamp, comment);
        }

        /// <summary>
        /// Makes the stream's content the latest version of the file. The version it replaces is
        /// moved to the project's version folder.
        /// </summary>
        public void UploadNewVersion(Stream inputStream, string fileName, DateTime lastChangeTimestamp, string comment, bool updateRevisions = true)
        {
            Xml.FileVersion previous = LatestXmlFileVersion;
            if (previous != null && updateRevisions)
            {
                string previousPath = _project.MakeAbsolutePath(previous.PhysicalPath);
                string archivedPath = Path.Combine(Path.Combine(Path.Combine(_project.LocalDataFolder, VersionsFolder), previous.Guid.ToString()), previous.FileName);
                if (File.Exists(previousPath))
                {
                    Util.CopyFile(previousPath, archivedPath);
                    previous.PhysicalPath = _project.MakeRelativePath(archivedPath);
                }
            }
            string targetPath = Path.Combine(_project.GetLanguageFolder(Language, PathInProject), fileName);
            string folder = Path.GetDirectoryName(targetPath);
            Directory.CreateDirectory(folder);
            using (FileStream target = File.Create(targetPath))
            {
                inputStream.CopyTo(target);
            }
            Xml.FileVersion version = new Xml.FileVersion
            {
                Guid = Guid.NewGuid(),
                VersionNumber = previous == null ? 1 : previous.VersionNumber + 1,
                FileName = fileName,
                PhysicalPath = _project.MakeRelativePath(targetPath),
                Size = new FileInfo(targetPath).Length,
                CreatedAt = DateTime.UtcNow,
                CreatedBy = _project.CurrentUserId,
                Comment = comment,
                FileTimeStamp = lastChangeTimestamp.ToUniversalTime()
            };
            if (!updateRevisions && previous != null)
            {
                _xmlLanguageFile.FileVersions.Remove(previous);
                version.VersionNumber = previous.VersionNumber;
            }
            _xmlLanguageFile.FileVersions.Add(version);
        }

        /// <summary>
        /// Makes a copy of an earlier version the latest version.
        /// </summary>
        public void RollbackToVersion(IFileRevision fileRevision)
        {
            using (FileStream stream = File.OpenRead(fileRevision.LocalFilePath))
            {
                UploadNewVersion(stream, fileRevision.Filename, DateTime.UtcNow, "Rollback to version " + fileRevision.RevisionNumber);
            }
        }

        public void UpdateAfterRollBack()
        {
        }

        public LanguageFileInfo CreateLanguageFileInfoForCheckin(string comment, bool isAutoUpload)
        {
            Xml.FileVersion latest = LatestXmlFileVersion;
            return new LanguageFileInfo
            {
                Action = LanguageFileAction.AddFileVersionsOnly,
                LanguageFileId = Guid,
                LanguageCode = _xmlLanguageFile.LanguageCode,
                NewFileVersions = latest == null ? new FileVersionInfo[0] : new[]
                {
                    new FileVersionInfo
                    {
                        FileId = latest.Guid,
                        VersionNumber = latest.VersionNumber,
                        FileName = latest.FileName,
                        Size = latest.Size,
                        Comment = comment,
                        LocalFilePath = LocalFilePath,
                        TimeStamp = latest.FileTimeStamp.Ticks
                    }
                }
            };
        }

        public void UpdateAfterCheckin(LanguageFileInfo languageFileInfo, LanguageFileServerStateSettings serverStateSettings = null, bool isAutoUpload = false)
        {
            if (LatestXmlFileVersion != null)
            {
                LatestXmlFileVersion.IsAutoUpload = isAutoUpload;
            }
        }

        /// <summary>
        /// Removes the file from the project, deleting its files when <paramref name="deleteFiles"/>
        /// is set.
        /// </summary>
        public void RemoveFromProject(bool deleteFiles)
        {
            if (deleteFiles)
            {
                foreach (Xml.FileVersion version in _xmlLanguageFile.FileVersions)
                {
                    string path = _project.MakeAbsolutePath(version.PhysicalPath);
                    if (File.Exists(path))
                    {
                        File.Delete(path);
                    }
                }
            }
            _project.RemoveXmlLanguageFile(_xmlProjectFile, _xmlLanguageFile);
        }

        /// <summary>
        /// Takes over the statistics and versions of the file as a server sends it.
        /// </summary>
        internal void ApplySynchronizationData(Xml.LanguageFile xmlLanguageFile, ISettingsBundle settings)
        {
            _xmlLanguageFile.AnalysisStatistics = xmlLanguageFile.AnalysisStatistics;
            _xmlLanguageFile.ConfirmationStatistics = xmlLanguageFile.ConfirmationStatistics;
            foreach (Xml.FileVersion version in xmlLanguageFile.FileVersions.Where(v => _xmlLanguageFile.FileVersions.All(o => o.Guid != v.Guid)))
            {
                _xmlLanguageFile.FileVersions.Add(version);
            }
            ApplySynchronizationData(settings);
        }

        internal void ApplySynchronizationData(ISettingsBundle settings)
        {
            if (settings != null)
            {
                Settings = settings;
            }
        }

        public override string ToString()
        {
            return FilenameInProject + " (" + _xmlLanguageFile.LanguageCode + ")";
        }

        /// <summary>
        /// The files of the project's tasks that are this file, oldest task first.
        /// </summary>
        public ITaskFile[] TaskFileHistory
        {
            get
            {
                return Project.AutomaticTasks.Cast<IScheduledTask>().Concat(Project.ManualTasks)
                    .OrderBy(task => task.StartedAt)
                    .SelectMany(task => task.Files.Where(file => file.ProjectFileId == Guid))
                    .ToArray();
            }
        }
    }
}
