using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi.Implementation.Interfaces;

namespace Garletor.ProjectApi.Implementation.Repositories
{
    /// <summary>
    /// Keeps a project downloaded from the cloud in its project file: the project takes the cloud project's id,
    /// its cloud folder, and the cloud's files and tasks (a file's and a task's id in the cloud are their ids here,
    /// so the cloud's later messages about them find them). The files' content is downloaded later, task by task.
    /// </summary>
    public class LanguageCloudProjectRepository : ProjectRepository
    {
        private readonly IServerEvents _serverEvents;
        private readonly IUser _currentUser;
        private readonly ITelemetryService _telemetryService;
        private readonly ILogger _logger;
        private readonly IProjectRepositorySerializer _serializer;
        private ProjectModelDownload _cloudProject;
        private string _cloudLocation;

        public LanguageCloudProjectRepository(IServerEvents serverEvents, IProjectPathUtil pathUtil, ProjectModelDownload cloudProject, IUser currentUser,
            ITelemetryService telemetryService, ILoggerFactory loggerFactory, IProjectRepositorySerializer serializer) : base(null, pathUtil)
        {
            _serverEvents = serverEvents;
            _cloudProject = cloudProject;
            _currentUser = currentUser;
            _telemetryService = telemetryService;
            _logger = loggerFactory.CreateLogger<LanguageCloudProjectRepository>();
            _serializer = serializer;
        }

        /// <summary>
        /// The cloud project the repository was made from or last refreshed with.
        /// </summary>
        public ProjectModelDownload CloudProject
        {
            get { return _cloudProject; }
        }

        /// <summary>
        /// Remembers the cloud folder the project is in; a project created afterwards is placed in it.
        /// </summary>
        public void AddFolderInfoForLCProject(ProjectModelDownload cloudProject)
        {
            _cloudLocation = cloudProject.Location;
            if (IsLoaded)
            {
                ApplyFolderInfo(XmlProject);
            }
        }

        /// <summary>
        /// A new project file takes the cloud project's id, creator, description and due date, and its files and tasks.
        /// </summary>
        internal override void Create(string name, Language sourceLanguage, string createdBy)
        {
            base.Create(name, sourceLanguage, createdBy);
            Xml.Project xml = XmlProject;
            xml.Guid = Guid.Parse(_cloudProject.Id);
            xml.GeneralProjectInfo.Description = _cloudProject.Description;
            xml.GeneralProjectInfo.CreatedBy = string.IsNullOrEmpty(_cloudProject.CreatedBy) ? createdBy : _cloudProject.CreatedBy;
            SetDueDate(xml.GeneralProjectInfo, _cloudProject.DueDateTime);
            ApplyFolderInfo(xml);
            AddOrUpdateProjectTasks(_cloudProject);
        }

        /// <summary>
        /// Brings the project file up to the cloud project: its folder, files and tasks. The file is read again first,
        /// so what other operations saved meanwhile is kept.
        /// </summary>
        public void Refresh(ProjectModelDownload cloudProject)
        {
            _cloudProject = cloudProject;
            if (cloudProject.Location != null)
            {
                _cloudLocation = cloudProject.Location;
            }
            if (ProjectFilePath != null && File.Exists(ProjectFilePath))
            {
                using (FileStream stream = File.OpenRead(ProjectFilePath))
                {
                    SetXml(_serializer.Deserialize(stream));
                }
            }
            ValidateLanguageResources(_serverEvents);
            ApplyFolderInfo(XmlProject);
            AddOrUpdateProjectTasks(cloudProject);
        }

        /// <summary>
        /// Adds the cloud project's files the project lacks, then adds each of its tasks the project lacks and updates
        /// the status, assignment, due date and files of those it has. Automatic tasks of the cloud are not the user's to do
        /// and are left out.
        /// </summary>
        public void AddOrUpdateProjectTasks(ProjectModelDownload cloudProject)
        {
            _cloudProject = cloudProject;
            AddProjectFiles(cloudProject);
            if (cloudProject.Tasks == null)
            {
                return;
            }
            foreach (TaskDownloadModel cloudTask in cloudProject.Tasks.Where(t => !t.IsAutomatic))
            {
                try
                {
                    AddOrUpdateTask(cloudTask);
                }
                catch (Exception ex)
                {
                    // One malformed task does not keep the project's other tasks from the user.
                    _logger.LogError(ex, "The cloud task {0} could not be added to the project", cloudTask.Id);
                    _telemetryService?.TrackException(ex);
                }
            }
        }

        private void ApplyFolderInfo(Xml.Project xml)
        {
            // Downloaded, the project is no longer only in the cloud (cloud based, to be downloaded): it is a cloud
            // project by its origin.
            xml.GeneralProjectInfo.IsCloudBased = false;
            if (_cloudLocation != null)
            {
                xml.GeneralProjectInfo.LanguageCloudLocation = _cloudLocation;
            }
        }

        private void AddProjectFiles(ProjectModelDownload cloudProject)
        {
            Xml.Project xml = XmlProject;
            foreach (DownloadProjectFile sourceFile in cloudProject.SourceFiles ?? new List<DownloadProjectFile>())
            {
                Guid sourceGuid = Guid.Parse(sourceFile.Id);
                if (FindLanguageFile(xml, sourceGuid) != null)
                {
                    continue;
                }
                Xml.ProjectFile projectFile = new Xml.ProjectFile
                {
                    Guid = Guid.NewGuid(),
                    Name = sourceFile.Name,
                    Path = sourceFile.Path ?? string.Empty,
                    Role = ConvertRole(sourceFile.Role)
                };
                projectFile.LanguageFiles.Add(NewLanguageFile(sourceGuid, sourceFile.LanguageCode ?? xml.SourceLanguageCode, projectFile, true));
                xml.ProjectFiles.Add(projectFile);
            }
            foreach (DownloadProjectFile targetFile in cloudProject.TargetFiles ?? new List<DownloadProjectFile>())
            {
                Guid targetGuid = Guid.Parse(targetFile.Id);
                if (FindLanguageFile(xml, targetGuid) != null)
                {
                    continue;
                }
                // A target file belongs to the source file of the same name and folder.
                Xml.ProjectFile projectFile = xml.ProjectFiles.FirstOrDefault(f =>
                    string.Equals(f.Name, targetFile.Name, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(f.Path ?? string.Empty, targetFile.Path ?? string.Empty, StringComparison.OrdinalIgnoreCase));
                if (projectFile == null)
                {
                    projectFile = new Xml.ProjectFile
                    {
                        Guid = Guid.NewGuid(),
                        Name = targetFile.Name,
                        Path = targetFile.Path ?? string.Empty,
                        Role = ConvertRole(targetFile.Role)
                    };
                    xml.ProjectFiles.Add(projectFile);
                }
                projectFile.LanguageFiles.Add(NewLanguageFile(targetGuid, targetFile.LanguageCode, projectFile, false));
            }
        }

        private void AddOrUpdateTask(TaskDownloadModel cloudTask)
        {
            Xml.Project xml = XmlProject;
            Guid taskGuid = Guid.Parse(cloudTask.Id);
            Xml.ManualTask task = xml.Tasks.Items.OfType<Xml.ManualTask>().FirstOrDefault(t => t.Guid == taskGuid);
            if (task == null)
            {
                task = new Xml.ManualTask
                {
                    Guid = taskGuid,
                    CreatedBy = cloudTask.CreatedBy ?? _currentUser?.UserId,
                    CreatedAt = ParseDate(cloudTask.CreatedAtDateTime) ?? DateTime.UtcNow
                };
                xml.Tasks.Items.Add(task);
            }
            task.Name = cloudTask.TaskDetails?.TaskName ?? cloudTask.Type;
            task.Comment = cloudTask.Comment;
            task.Status = Enum.TryParse(cloudTask.Status.ToString(), out Xml.TaskStatus status) ? status : Xml.TaskStatus.Invalid;
            task.AssignedBy = cloudTask.AssignedBy;
            task.AssignedTo = cloudTask.AssignedTo;
            DateTime? due = ParseDate(cloudTask.DueDateTime);
            task.DueDateSpecified = due.HasValue;
            if (due.HasValue)
            {
                task.DueDate = due.Value;
            }
            DateTime? started = ParseDate(cloudTask.StartedAtDateTime);
            task.StartedAtSpecified = started.HasValue;
            if (started.HasValue)
            {
                task.StartedAt = started.Value;
            }
            DateTime? completed = ParseDate(cloudTask.CompletedAtDateTime);
            task.CompletedAtSpecified = completed.HasValue;
            if (completed.HasValue)
            {
                task.CompletedAt = completed.Value;
            }
            // The task's template is the cloud's task type, which the project keeps as a cloud task template.
            string templateId = cloudTask.TaskDetails?.TaskSystemKey ?? cloudTask.Type;
            if (!string.IsNullOrEmpty(templateId) && !task.TaskTemplateIds.Contains(templateId))
            {
                task.TaskTemplateIds.Clear();
                task.TaskTemplateIds.Add(templateId);
            }
            foreach (DownloadProjectLightFile file in cloudTask.Files ?? new List<DownloadProjectLightFile>())
            {
                Guid languageFileGuid = Guid.Parse(file.Id);
                Xml.ProjectFile projectFile = xml.ProjectFiles.FirstOrDefault(p => p.LanguageFiles.Any(l => l.Guid == languageFileGuid));
                if (projectFile == null)
                {
                    _logger.LogWarning("The file {0} of the cloud task {1} is not in the project", file.Id, cloudTask.Id);
                    continue;
                }
                if (!task.Files.Any(f => f.LanguageFileGuid == languageFileGuid))
                {
                    task.Files.Add(new Xml.TaskFile
                    {
                        Guid = Guid.NewGuid(),
                        LanguageFileGuid = languageFileGuid,
                        ProjectFileGuid = projectFile.Guid,
                        Purpose = Xml.TaskFilePurpose.WorkFile
                    });
                }
            }
        }

        private static Xml.LanguageFile FindLanguageFile(Xml.Project xml, Guid guid)
        {
            return xml.ProjectFiles.SelectMany(p => p.LanguageFiles).FirstOrDefault(l => l.Guid == guid);
        }

        /// <summary>
        /// A language file of the cloud file, whose versions are where its downloads go, under the language's folder and
        /// the file's folder in the project: a source file's first version is its native original and its second the
        /// bilingual file made of it; a target file's only version is its bilingual file; a reference file is itself.
        /// </summary>
        private static Xml.LanguageFile NewLanguageFile(Guid guid, string languageCode, Xml.ProjectFile projectFile, bool isSource)
        {
            var languageFile = new Xml.LanguageFile
            {
                Guid = guid,
                SettingsBundleGuid = Guid.NewGuid(),
                LanguageCode = languageCode
            };
            var fileNames = new List<string>();
            if (projectFile.Role == Xml.FileRole.Reference || isSource)
            {
                fileNames.Add(projectFile.Name);
            }
            if (projectFile.Role != Xml.FileRole.Reference)
            {
                fileNames.Add(projectFile.Name + ".sdlxliff");
            }
            string folder = Path.Combine(languageCode ?? string.Empty, projectFile.Path ?? string.Empty);
            for (int index = 0; index < fileNames.Count; index++)
            {
                languageFile.FileVersions.Add(new Xml.FileVersion
                {
                    // The first version is the cloud's stored file of the file's id (what its download asks for).
                    Guid = index == 0 ? guid : Guid.NewGuid(),
                    VersionNumber = index + 1,
                    FileName = fileNames[index],
                    PhysicalPath = Path.Combine(folder, fileNames[index]),
                    CreatedAt = DateTime.UtcNow,
                    FileTimeStamp = DateTime.UtcNow
                });
            }
            return languageFile;
        }

        private static Xml.FileRole ConvertRole(Garletor.ApiClientSdk.StudioBFF.Models.FileRole? role)
        {
            switch (role)
            {
                case Garletor.ApiClientSdk.StudioBFF.Models.FileRole.Reference:
                    return Xml.FileRole.Reference;
                case Garletor.ApiClientSdk.StudioBFF.Models.FileRole.Localizable:
                    return Xml.FileRole.Localizable;
                default:
                    return Xml.FileRole.Translatable;
            }
        }

        private static void SetDueDate(Xml.GeneralProjectInfo info, string dueDateTime)
        {
            DateTime? due = ParseDate(dueDateTime);
            info.DueDateSpecified = due.HasValue;
            if (due.HasValue)
            {
                info.DueDate = due.Value;
            }
        }

        /// <summary>
        /// The cloud's dates are ISO texts; one that is missing or can't be read gives no date.
        /// </summary>
        private static DateTime? ParseDate(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }
            return DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out DateTime date)
                ? date
                : null;
        }
    }
}
