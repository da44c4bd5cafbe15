using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.LanguagePlatform.Core;
using Garletor.ProjectApi.Implementation.Repositories;
using Language = Garletor.Core.Globalization.Language;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// The project a project or return package carries: a project in a folder of its own, not in
    /// the provider's list, whose files keep the ids they have in the project they come from.
    /// <see cref="CreatePackage"/> writes it with its files into a package file.
    /// </summary>
    public class PackageProject : Project, IPackageProject
    {
        private readonly ProjectRepository _repository;

        internal PackageProject(ProjectsProvider projectsProvider, ProjectRepository repository) : base(projectsProvider, repository)
        {
            _repository = repository;
        }

        private Xml.PackageProject XmlPackage
        {
            get { return (Xml.PackageProject)_repository.XmlProject; }
        }

        #region Package information

        public Guid PackageGuid
        {
            get { return XmlPackage.PackageGuid; }
            set { XmlPackage.PackageGuid = value; }
        }

        public PackageType PackageType
        {
            get { return XmlPackage.PackageType == Xml.PackageType.ReturnPackage ? PackageType.ReturnPackage : PackageType.ProjectPackage; }
        }

        public string Comment
        {
            get { return XmlPackage.Comment; }
            set
            {
                XmlPackage.Comment = value;
                OnPropertyChanged("Comment");
            }
        }

        /// <summary>
        /// The licence feature the package grants its receiver; null when it grants none.
        /// </summary>
        public string PackageLicenseInfo
        {
            get { return XmlPackage.PackageLicenseInfo == null || XmlPackage.PackageLicenseInfo.Grant == null ? null : XmlPackage.PackageLicenseInfo.Grant.Feature; }
        }

        public new DateTime StartedAt
        {
            get { return base.StartedAt; }
            set
            {
                XmlPackage.GeneralProjectInfo.StartedAt = value.ToUniversalTime();
                XmlPackage.GeneralProjectInfo.StartedAtSpecified = value != DateTime.MinValue;
                OnPropertyChanged("StartedAt");
            }
        }

        /// <summary>
        /// The manual tasks the package is sent or returned for.
        /// </summary>
        public IManualTask[] PackageManualTasks
        {
            get { return ManualTasks.Where(t => XmlPackage.PackageTasks.Any(r => r.TaskGuid == t.Id.ToGuidArray()[0])).ToArray(); }
        }

        #endregion

        #region Files

        /// <summary>
        /// Adds a file of another project to the package, with its id, its project file's id and
        /// its latest version.
        /// </summary>
        public ILocalizableFile AddLocalizableFile(ILocalizableFile localizableFile, IPackageOperationMessageReporter messageReporter)
        {
            return (ILocalizableFile)AddCopy(localizableFile, localizableFile.ProjectFileGuid, messageReporter);
        }

        public IReferenceFile AddReferenceFile(IReferenceFile referenceFile, IReferenceFile parentReferenceFile)
        {
            return (IReferenceFile)AddCopy(referenceFile, parentReferenceFile == null ? referenceFile.ProjectFileGuid : parentReferenceFile.ProjectFileGuid, null);
        }

        public IReferenceFile AddReferenceFile(IReferenceFile referenceFile, IPackageOperationMessageReporter messageReporter)
        {
            return (IReferenceFile)AddCopy(referenceFile, referenceFile.ProjectFileGuid, messageReporter);
        }

        /// <summary>
        /// Adds a file in the language under the folder in the project; with a reference file it
        /// is another language's version of that file of the package.
        /// </summary>
        public ILocalizableFile AddLocalizableFile(string fileToAdd, string folderInProject, Language language, Guid id, ILocalizableFile referenceFile, IPackageOperationMessageReporter messageReporter)
        {
            return (ILocalizableFile)AddFile(fileToAdd, Path.GetFileName(fileToAdd), folderInProject, language, id,
                referenceFile == null ? Guid.Empty : referenceFile.ProjectFileGuid, FileRole.Localizable, null);
        }

        public ITranslatableFile AddTranslatableFile(string fileToAdd, string folderInProject, Language language, Guid id, string filterDefinitionId, ITranslatableFile referenceFile, IPackageOperationMessageReporter messageReporter)
        {
            return (ITranslatableFile)AddFile(fileToAdd, Path.GetFileName(fileToAdd), folderInProject, language, id,
                referenceFile == null ? Guid.Empty : referenceFile.ProjectFileGuid, FileRole.Translatable, filterDefinitionId);
        }

        /// <summary>
        /// Adds a copy of the file; a translatable file goes in as its latest bilingual version, not as the native file
        /// generated from it since.
        /// </summary>
        private LanguageFile AddCopy(ILanguageFile file, Guid projectFileGuid, IPackageOperationMessageReporter messageReporter)
        {
            IFileRevision bilingualRevision = file is ITranslatableFile ? ((ITranslatableFile)file).GetMostRecentBilingualRevision() : null;
            string localFilePath = bilingualRevision != null ? bilingualRevision.LocalFilePath : file.LocalFilePath;
            if (localFilePath == null || !File.Exists(localFilePath))
            {
                if (messageReporter != null)
                {
                    messageReporter.ReportMessage(Name, string.Format(ErrorMessages.PackageProject_FileMissing, file.FilenameInProject, file.Language.IsoAbbreviation), MessageLevel.Warning, file);
                }
                return null;
            }
            return AddFile(localFilePath, file.Filename, file.PathInProject, file.Language, file.Guid, projectFileGuid, file.FileRole, file.FileTypeDefinitionId);
        }

        /// <summary>
        /// Puts the file into the language's folder of the package project as the latest version
        /// of a language file with the id, in the project file with the id (made when the package
        /// has none).
        /// </summary>
        private LanguageFile AddFile(string fileToAdd, string name, string folderInProject, Language language, Guid id, Guid projectFileGuid, FileRole role, string filterDefinitionId)
        {
            Util.CheckArgumentNotNull("fileToAdd", fileToAdd);
            Util.CheckArgumentNotNull("language", language);
            if (!File.Exists(fileToAdd))
            {
                throw new FileNotFoundException(string.Format(ErrorMessages.Project_FileToAddNotFound, fileToAdd), fileToAdd);
            }
            Xml.ProjectFile xmlProjectFile = projectFileGuid == Guid.Empty ? null : _repository.GetXmlProjectFile(projectFileGuid);
            if (xmlProjectFile == null)
            {
                xmlProjectFile = new Xml.ProjectFile
                {
                    Guid = projectFileGuid == Guid.Empty ? Guid.NewGuid() : projectFileGuid,
                    Name = name,
                    Path = folderInProject ?? string.Empty,
                    Role = EnumConvert.ConvertFileRole(role),
                    FilterDefinitionId = filterDefinitionId
                };
                _repository.AddProjectFile(xmlProjectFile);
            }
            if (xmlProjectFile.LanguageFiles.Any(l => Language.Equals(new Language(l.LanguageCode), language)))
            {
                throw new ProjectApiException(string.Format(ErrorMessages.Project_FileAlreadyInProject, Path.Combine(xmlProjectFile.Path ?? string.Empty, xmlProjectFile.Name)));
            }
            if (!Language.Equals(language, SourceLanguage) && GetLanguageDirection(SourceLanguage, language) == null)
            {
                AddLanguageDirection(SourceLanguage, language);
            }
            Xml.LanguageFile xmlLanguageFile = new Xml.LanguageFile
            {
                Guid = id == Guid.Empty ? Guid.NewGuid() : id,
                SettingsBundleGuid = Guid.NewGuid(),
                LanguageCode = language.IsoAbbreviation
            };
            xmlProjectFile.LanguageFiles.Add(xmlLanguageFile);
            LanguageFile file = CreateFileObject(xmlProjectFile, xmlLanguageFile);
            using (FileStream stream = File.OpenRead(fileToAdd))
            {
                file.UploadNewVersion(stream, Path.GetFileName(fileToAdd), File.GetLastWriteTimeUtc(fileToAdd), null);
            }
            return file;
        }

        #endregion

        #region Tasks

        /// <summary>
        /// Adds a manual task of another project to the package, with its id, its assignment and
        /// those of its files that the package holds.
        /// </summary>
        public IManualTask AddManualTask(IManualTask task, ITaskFile[] taskFiles, IPackageOperationMessageReporter messageReporter)
        {
            Util.CheckArgumentNotNull("task", task);
            ScheduledTask scheduledTask = task as ScheduledTask;
            Xml.ManualTask xml = new Xml.ManualTask
            {
                Guid = task.Id.ToGuidArray()[0],
                Name = task.Name,
                Description = scheduledTask == null ? null : scheduledTask.Description,
                Comment = task.Comment,
                CreatedAt = DateTime.UtcNow,
                CreatedBy = CurrentUserId,
                Status = EnumConvert.ConvertTaskStatus(task.Status),
                DueDate = task.DueDate.ToUniversalTime(),
                DueDateSpecified = task.DueDate != DateTime.MaxValue
            };
            xml.TaskTemplateIds.AddRange(scheduledTask != null ? scheduledTask.XmlTask.TaskTemplateIds : task.TaskTemplates.Select(t => t.Id).ToList());
            if (task.AssignedTo != null)
            {
                Repository.AddUser(task.AssignedTo);
                xml.AssignedTo = task.AssignedTo.UserId;
                xml.AssignedAt = task.AssignedAt.ToUniversalTime();
                xml.AssignedAtSpecified = true;
            }
            if (task.AssignedBy != null)
            {
                Repository.AddUser(task.AssignedBy);
                xml.AssignedBy = task.AssignedBy.UserId;
            }
            foreach (ITaskFile taskFile in taskFiles ?? task.Files.Cast<ITaskFile>().ToArray())
            {
                LanguageFile file = taskFile.ProjectFile == null ? null : GetProjectFile(taskFile.ProjectFile.Guid);
                if (file == null)
                {
                    if (messageReporter != null)
                    {
                        messageReporter.ReportMessage(Name, string.Format(ErrorMessages.PackageProject_TaskFileNotInPackage, task.Name, taskFile.ProjectFile), MessageLevel.Warning);
                    }
                    continue;
                }
                xml.Files.Add(new Xml.TaskFile
                {
                    Guid = taskFile.Id,
                    LanguageFileGuid = file.Guid,
                    ProjectFileGuid = file.ProjectFileGuid,
                    Purpose = TaskFilePurposes.ToXml(taskFile.Purpose),
                    ParentTaskFileGuid = taskFile.ParentTaskFile == null ? Guid.Empty : taskFile.ParentTaskFile.Id
                });
            }
            XmlPackage.Tasks.Items.Add(xml);
            XmlPackage.PackageTasks.Add(new Xml.TaskRef { TaskGuid = xml.Guid });
            return new ManualTask(this, xml);
        }

        #endregion

        #region Translation providers

        /// <summary>
        /// Gives the cascade the entries of another: main translation memories when
        /// <paramref name="copyMainTms"/> is set, project memories when
        /// <paramref name="copyProjectTms"/> is set, machine translation unless
        /// <paramref name="removeMtProviders"/> is set; with a language direction, only memories
        /// that (as far as the unlocked providers tell) take its languages.
        /// </summary>
        public void CopyTranslationProviderCascade(ProjectCascadeItem fromCascade, ProjectCascadeItem toCascade, bool copyMainTms, bool copyProjectTms, bool removeMtProviders,
            ILanguageDirection toLanguageDirection, Dictionary<Uri, ITranslationMemoryInfo> unlockedProviders)
        {
            Util.CheckArgumentNotNull("fromCascade", fromCascade);
            Util.CheckArgumentNotNull("toCascade", toCascade);
            LanguagePair languagePair = toLanguageDirection == null ? null
                : new LanguagePair(toLanguageDirection.SourceLanguage.CultureInfo, toLanguageDirection.TargetLanguage.CultureInfo);
            List<ProjectCascadeEntryItem> entries = new List<ProjectCascadeEntryItem>();
            foreach (ProjectCascadeEntryItem entry in fromCascade.CascadeEntryItems)
            {
                ITranslationProviderItem main = entry.MainTranslationProviderItem;
                bool keepMain = main != null
                    && (main.IsTranslationMemory() ? copyMainTms && TakesLanguages(main, languagePair, unlockedProviders) : !(removeMtProviders && main.IsMachineTranslation()));
                IEnumerable<ITranslationProviderItem> projectItems = copyProjectTms
                    ? entry.ProjectTranslationProviderItems.Where(p => TakesLanguages(p, languagePair, unlockedProviders))
                    : Enumerable.Empty<ITranslationProviderItem>();
                if (keepMain)
                {
                    ProjectCascadeEntryItem copy = entry.Copy();
                    entries.Add(new ProjectCascadeEntryItem(copy.MainTranslationProviderItem, projectItems, entry.PerformUpdate,
                        entry.PerformNormalSearch, entry.PerformConcordanceSearch, entry.Penalty));
                }
            }
            toCascade.CascadeEntryItems = entries;
            toCascade.OverrideParent = fromCascade.OverrideParent;
            toCascade.StopSearchingWhenResultsFound = fromCascade.StopSearchingWhenResultsFound;
        }

        private static bool TakesLanguages(ITranslationProviderItem item, LanguagePair languagePair, Dictionary<Uri, ITranslationMemoryInfo> unlockedProviders)
        {
            ITranslationMemoryInfo info;
            return languagePair == null || unlockedProviders == null || item.Uri == null
                || !unlockedProviders.TryGetValue(item.Uri, out info) || info.SupportsLanguageDirection(languagePair);
        }

        #endregion

        #region Package file

        /// <summary>
        /// Writes the package file: the project file at its root, and beside it, at their paths
        /// in the project's folder, the latest version of each file and the reports of the tasks.
        /// The package project itself is written first when <paramref name="saveProject"/> is set.
        /// </summary>
        public void CreatePackage(string packageFilePath, bool saveProject = true)
        {
            Util.CheckArgumentNotNull("packageFilePath", packageFilePath);
            XmlPackage.PackageCreatedAt = DateTime.UtcNow;
            XmlPackage.PackageCreatedBy = CurrentUserId;
            string projectFilePath = ProjectFilePath;
            string tempFolder = null;
            if (saveProject)
            {
                Save();
            }
            else
            {
                WriteBack();
                tempFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
                projectFilePath = Path.Combine(tempFolder, Path.GetFileName(ProjectFilePath));
                ProjectXmlFile.Save(projectFilePath, new System.Xml.Serialization.XmlSerializer(typeof(Xml.Project)), XmlPackage);
            }
            try
            {
                IEnumerable<string> files = AllFiles().Where(f => f.LatestXmlFileVersion != null).Select(f => f.LatestXmlFileVersion.PhysicalPath)
                    .Concat(XmlPackage.Tasks.Items.SelectMany(t => t.Reports).Select(r => r.PhysicalPath))
                    .Where(p => !string.IsNullOrEmpty(p) && !Path.IsPathRooted(p) && File.Exists(MakeAbsolutePath(p)));
                PackageArchive.Write(packageFilePath, projectFilePath, LocalDataFolder, files.ToList());
            }
            finally
            {
                if (tempFolder != null)
                {
                    Directory.Delete(tempFolder, true);
                }
            }
        }

        /// <summary>
        /// Writes the package project's file in its folder; a package project is not in the
        /// provider's list.
        /// </summary>
        public override void Save()
        {
            WriteBack();
            _repository.Save();
        }

        #endregion
    }
}
