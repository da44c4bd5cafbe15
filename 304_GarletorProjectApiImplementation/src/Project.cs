/*
 * Presents a local project stored as an XML model that its repository holds. General information,
 * files, users, statistics, tasks and the life cycle all read and write that model, and Save
 * writes it to the project file and updates the provider's list entry. File objects are not kept:
 * each call wraps an XML project file and language file pair in a new object through
 * CreateFileObject, and the file's role and child files choose the class. Adding or splitting a
 * file first builds its XML entries and then uploads the content as the file's first version.
 * Moving, renaming, deleting and refreshing ids change both the disk or the model and the
 * provider's list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.ProjectApi.Implementation.Interfaces;
using Garletor.ProjectApi.Implementation.Repositories;
using Garletor.ProjectApi.Implementation.Statistics;
using Garletor.ProjectApi.Server;
using Garletor.ProjectApi.Settings;
using Garletor.ProjectApi.Settings.SettingTypes;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// A local project: a project file in the project's folder, beside the folders of its
    /// languages, which hold the project's files.
    /// </summary>
    public class Project : ProjectConfiguration, IProject
    {
        /// <summary>
        /// Name of the subfolder of the project's folder that AddReport writes each report into;
        /// reports are then recorded by their path relative to the project's folder.
        /// </summary>
        private const string ReportsFolder = "Reports";

        /// <summary>
        /// Holds the project's XML model and its file path; the properties, files and tasks below
        /// read and write through it, and it also serves as the configuration repository through
        /// the Repository override.
        /// </summary>
        private readonly ProjectRepository _repository;
        /// <summary>
        /// Made once per project object, so IsPublished and PublishProjectOperation report on the
        /// same operation on every call.
        /// </summary>
        private readonly Implementation.Server.PublishProjectOperation _publishProjectOperation;
        /// <summary>
        /// Read only through EncryptionKey, which returns it just for a secure project and null for
        /// any other.
        /// </summary>
        private string _encryptionKey;

        /// <summary>
        /// The base gets only the provider; it reaches this project's repository through the
        /// Repository override.
        /// </summary>
        internal Project(ProjectsProvider projectsProvider, ProjectRepository repository) : base(projectsProvider)
        {
            _repository = repository;
            _publishProjectOperation = new Implementation.Server.PublishProjectOperation(this);
        }

        /// <summary>
        /// Gives the configuration base the same repository the project uses, so configuration data
        /// such as users and settings bundles and the project's files share one repository.
        /// </summary>
        internal override ConfigurationRepository Repository
        {
            get { return _repository; }
        }

        /// <summary>
        /// Relative paths in the configuration resolve against the project's folder, the one that
        /// holds the project file.
        /// </summary>
        internal override string BaseFolder
        {
            get { return LocalDataFolder; }
        }

        internal override Language ConfigurationSourceLanguage
        {
            get { return SourceLanguage; }
        }

        /// <summary>
        /// Where the project keeps its data.
        /// </summary>
        public IProjectRepository ProjectRepository
        {
            get { return _repository; }
        }

        /// <summary>
        /// Fetched from the repository on each access instead of being kept, so after ForceReload
        /// or a changed project file path the properties see the repository's current model.
        /// </summary>
        private Xml.Project Xml
        {
            get { return _repository.XmlProject; }
        }

        private Xml.GeneralProjectInfo Info
        {
            get { return Xml.GeneralProjectInfo; }
        }

        #region General information

        public Guid Guid
        {
            get { return Xml.Guid; }
        }

        public string Name
        {
            get { return Info.Name; }
        }

        public string Description
        {
            get { return Info.Description; }
            set
            {
                Info.Description = value;
                OnPropertyChanged("Description");
            }
        }

        public string ProjectFilePath
        {
            get { return _repository.ProjectFilePath; }
        }

        /// <summary>
        /// The project's folder, which holds the project file.
        /// </summary>
        public string LocalDataFolder
        {
            // Taken from the project file path: a project file C:\Work\Demo\file gives
            // C:\Work\Demo.
            get { return Path.GetDirectoryName(_repository.ProjectFilePath); }
            set
            {
                // The project file keeps its name and moves under the new folder; a path that
                // differs only in letter case counts as the same, so nothing is moved then.
                string newPath = Path.Combine(value, Path.GetFileName(_repository.ProjectFilePath));
                if (!string.Equals(newPath, _repository.ProjectFilePath, StringComparison.OrdinalIgnoreCase))
                {
                    // Saved first, so the project file that moves with the folder holds the
                    // current model.
                    Save();
                    // Moves the whole folder, language folders included; MoveFolder throws when
                    // the target holds anything and does nothing when the old folder is missing.
                    MoveFolder(LocalDataFolder, value);
                    // Only after the move does the repository point at the new file, and then the
                    // provider's list entry is updated to match.
                    _repository.ChangeProjectFilePath(newPath);
                    ProjectsProviderImpl.UpdateListItem(this);
                    OnPropertyChanged("LocalDataFolder");
                }
            }
        }

        public Language SourceLanguage
        {
            // Builds a new Language from the stored code on each read.
            get { return new Language(Xml.SourceLanguageCode); }
            set
            {
                // Every language direction takes the new source language too, so no direction
                // keeps the old one.
                Xml.SourceLanguageCode = value.IsoAbbreviation;
                foreach (LanguageDirection languageDirection in LanguageDirectionList)
                {
                    languageDirection.SourceLanguage = value;
                }
                OnPropertyChanged("SourceLanguage");
            }
        }

        public Language[] TargetLanguages
        {
            // One entry per language direction, in the list's order.
            get { return LanguageDirectionList.Select(ld => ld.TargetLanguage).ToArray(); }
        }

        public ProjectStatus Status
        {
            get { return EnumConvert.ConvertProjectStatus(Info.Status); }
        }

        public ProjectType ProjectType
        {
            get { return Info.IsInPlace ? ProjectType.InPlace : ProjectType.Local; }
        }

        public DateTime CreatedAt
        {
            // Stored in UTC and returned in local time.
            get { return Info.CreatedAt.ToLocalTime(); }
        }

        public IUser CreatedBy
        {
            get { return string.IsNullOrEmpty(Info.CreatedBy) ? null : GetUser(Info.CreatedBy); }
        }

        public DateTime StartedAt
        {
            // DateTime.MinValue stands for a project not started, shown by the Specified flag
            // being false.
            get { return Info.StartedAtSpecified ? Info.StartedAt.ToLocalTime() : DateTime.MinValue; }
        }

        public DateTime CompletedAt
        {
            // DateTime.MinValue when no completion date is recorded.
            get { return Info.CompletedAtSpecified ? Info.CompletedAt.ToLocalTime() : DateTime.MinValue; }
        }

        /// <summary>
        /// The project's due date; <see cref="DateTime.MaxValue"/> when it has none.
        /// </summary>
        public DateTime DueDate
        {
            get { return Info.DueDateSpecified ? Info.DueDate.ToLocalTime() : DateTime.MaxValue; }
            set
            {
                // MaxValue is the no-due-date marker both ways: setting it clears the Specified
                // flag, so reading gives MaxValue back whatever DueDate holds.
                Info.DueDateSpecified = value != DateTime.MaxValue;
                Info.DueDate = value.ToUniversalTime();
                OnPropertyChanged("DueDate");
            }
        }

        internal Xml.GeneralProjectInfo GeneralInfo
        {
            get { return Info; }
        }

        public ICustomer Customer
        {
            // A new wrapper on each read; null when the project has no customer.
            get { return Info.Customer == null ? null : new Customer(Info.Customer); }
        }

        public void ChangeProjectName(string name)
        {
            // The provider checks the name before the model or the file is changed.
            ProjectsProviderImpl.ValidateProjectName(name);
            Info.Name = name;
            // The file stays in the project's folder and only its name changes: name Demo gives
            // the folder's Demo plus the project file extension; the folder keeps its own name.
            string newPath = Path.Combine(LocalDataFolder, name + FileTypes.ProjectFileExtension);
            // A project never saved has no file to move; the repository still takes the new path,
            // so the next Save writes there.
            if (File.Exists(_repository.ProjectFilePath))
            {
                File.Move(_repository.ProjectFilePath, newPath);
            }
            _repository.ChangeProjectFilePath(newPath);
            ProjectsProviderImpl.UpdateListItem(this);
            OnPropertyChanged("Name");
        }

        public void ChangeCustomer(ICustomer customer)
        {
            // Copies guid, name and email into a new XML customer; null removes the project's
            // customer.
            Info.Customer = customer == null ? null : new Xml.Customer { Guid = customer.Guid, Name = customer.Name, Email = customer.Email };
            OnPropertyChanged("Customer");
        }

        /// <summary>
        /// Takes over the general information of the project as a server sends it.
        /// </summary>
        internal void ApplySynchronizationInfo(string name, string description, DateTime? dueDate, string organizationPath,
            ProjectStatus status, DateTime? completedAt, string customerName, string customerEmail)
        {
            // Name, description, status and both dates are overwritten on every call; an absent
            // due date stores MaxValue with the flag cleared, an absent completion date MinValue,
            // so the getters read MaxValue and MinValue.
            Info.Name = name;
            Info.Description = description;
            Info.DueDateSpecified = dueDate.HasValue;
            Info.DueDate = dueDate.HasValue ? dueDate.Value.ToUniversalTime() : DateTime.MaxValue;
            Info.Status = EnumConvert.ConvertProjectStatus(status);
            Info.CompletedAtSpecified = completedAt.HasValue;
            Info.CompletedAt = completedAt.HasValue ? completedAt.Value.ToUniversalTime() : DateTime.MinValue;
            // An empty customer name keeps the present customer; otherwise an existing customer
            // keeps its guid and gets the new name and email, and a project without one gets a
            // customer with a new guid.
            if (!string.IsNullOrEmpty(customerName))
            {
                Info.Customer = new Xml.Customer { Guid = Info.Customer == null ? Guid.NewGuid() : Info.Customer.Guid, Name = customerName, Email = customerEmail };
            }
        }

        public IProjectTemplate ProjectTemplate
        {
            // An empty guid means no template; otherwise the provider looks the template up.
            get { return Xml.ProjectTemplateGuid == Guid.Empty ? null : ProjectsProviderImpl.GetProjectTemplate(Xml.ProjectTemplateGuid); }
        }

        public IProject ReferenceProject
        {
            get { return Xml.ReferenceProjectGuid == Guid.Empty ? null : ProjectsProviderImpl.GetProject(Xml.ReferenceProjectGuid); }
        }

        public bool Exists
        {
            // True only while the project file is on disk; the object can outlive its file.
            get { return File.Exists(ProjectFilePath); }
        }

        public bool IsImported
        {
            get { return Info.IsImported; }
        }

        public bool IsInPlace
        {
            get { return Info.IsInPlace; }
        }

        /// <summary>
        /// A project is on a project server once its publication succeeded.
        /// </summary>
        public bool IsPublished
        {
            get { return _publishProjectOperation.IsPublished; }
        }

        public bool IsCloudBased
        {
            get { return Info.IsCloudBased; }
        }

        /// <summary>
        /// A project of the cloud: one listed from it, or one downloaded from it (of the cloud's origin).
        /// </summary>
        public bool IsLCProject
        {
            // Either flag suffices: a downloaded project with IsCloudBased false still counts
            // while its origin setting equals the cloud origin.
            get { return Info.IsCloudBased || ProjectOrigin == Garletor.ProjectApi.Implementation.ProjectTemplate.CloudProjectOrigin; }
        }

        public bool IsSecure
        {
            // An IsSecure value that the file does not specify counts as not secure.
            get { return Info.IsSecureSpecified && Info.IsSecure; }
        }

        /// <summary>
        /// Auto property kept in memory only, not in the project file, so it starts false for each
        /// new project object.
        /// </summary>
        public bool IsProjectDisabled { get; set; }

        public bool IsTaskHandleAndFileDownloadInProgress { get; set; }

        /// <summary>
        /// Stored in the project settings group rather than the general information, as are
        /// OfflineUserId, ProjectOrigin, the icon path and the migration values.
        /// </summary>
        public string AccountId
        {
            get { return ProjectSettingsGroup.AccountId; }
            set { ProjectSettingsGroup.AccountId = value; }
        }

        public string OfflineUserId
        {
            get { return ProjectSettingsGroup.OfflineUserId; }
            set { ProjectSettingsGroup.OfflineUserId = value; }
        }

        public string ProjectOrigin
        {
            get { return ProjectSettingsGroup.ProjectOrigin; }
            set { ProjectSettingsGroup.ProjectOrigin = value; }
        }

        public string IconPath
        {
            get { return ProjectSettingsGroup.IconPath; }
        }

        public string PackageConvertor
        {
            get { return Info.PackageConvertor; }
        }

        /// <summary>
        /// Local projects have no server user.
        /// </summary>
        public string ServerUserName
        {
            get { return null; }
        }

        /// <summary>
        /// The key the files of a secure project are encrypted with; null for other projects.
        /// </summary>
        public string EncryptionKey
        {
            get { return IsSecure ? _encryptionKey : null; }
        }

        public FolderStructureMigrationStatus FolderStructureMigration
        {
            get { return ProjectSettingsGroup.FolderStructureMigration; }
            set { ProjectSettingsGroup.FolderStructureMigration = value; }
        }

        public MigrationData MigrationData
        {
            get { return ProjectSettingsGroup.MigrationData; }
            set { ProjectSettingsGroup.MigrationData = value; }
        }

        public TranslationManagementSystemInfoSettings TranslationManagementSystemInfoSettings
        {
            get { return Settings.GetSettingsGroup<TranslationManagementSystemInfoSettings>(); }
        }

        /// <summary>
        /// Looked up in the project's settings on each access.
        /// </summary>
        private ProjectSettings.ProjectSettings ProjectSettingsGroup
        {
            get { return Settings.GetSettingsGroup<ProjectSettings.ProjectSettings>(); }
        }

        #endregion

        #region Older project API

        /// <summary>
        /// Local projects are not on a server of the older project API.
        /// </summary>
        public IServer Server
        {
            get { return null; }
        }

        public ITermbase MasterTermbase
        {
            get { return null; }
        }

        public IDictionary<Language, string> MasterTermbaseIndexes
        {
            // Only language indexes that name a termbase index are included, keyed by language;
            // ToDictionary needs each language at most once.
            get { return TermbaseConfiguration.LanguageIndexes.Where(i => i.TermbaseIndex != null).ToDictionary(i => i.Language, i => i.TermbaseIndex.Name); }
        }

        public ITermbase[] Termbases
        {
            get { return new ITermbase[0]; }
        }

        public ITranslationMemory MasterTranslationMemory
        {
            get { return null; }
        }

        public ITranslationMemory ProjectTranslationMemory
        {
            get { return null; }
        }

        public ITranslationMemory ReferenceTranslationMemory
        {
            get { return null; }
        }

        public ITranslationMemory TemplateTranslationMemory
        {
            get { return null; }
        }

        #endregion

        #region Files

        /// <summary>
        /// Adds a file in the source language: copies it into the source language's folder of
        /// the project, under <paramref name="folderInProject"/>.
        /// </summary>
        public ITranslatableFile AddTranslatableFile(string filePath, string folderInProject)
        {
            // The file enters in the source language; target language copies come from
            // SplitIntoTargetLanguage or SplitIntoTargetLanguages.
            return (ITranslatableFile)AddFile(filePath, folderInProject, FileRole.Translatable, SourceLanguage);
        }

        internal LanguageFile AddFile(string filePath, string folderInProject, FileRole role, Language language)
        {
            Util.CheckArgumentNotNull("filePath", filePath);
            // Checked before the model changes, so a missing file leaves the project as it was.
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException(string.Format(ErrorMessages.Project_FileToAddNotFound, filePath), filePath);
            }
            string name = Path.GetFileName(filePath);
            // Normalised so that "/Docs/Sub/", "Docs\Sub" and "Docs/Sub" compare as one folder in
            // the duplicate check and are stored alike.
            folderInProject = NormalizeFolderInProject(folderInProject);
            // A duplicate has the same name and folder (both ignoring case) and the same language;
            // the same name in another folder, or in another language, passes.
            if (Xml.ProjectFiles.Any(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase)
                && string.Equals(NormalizeFolderInProject(p.Path), folderInProject, StringComparison.OrdinalIgnoreCase)
                && p.LanguageFiles.Any(l => Language.Equals(new Language(l.LanguageCode), language))))
            {
                throw new ProjectApiException(string.Format(ErrorMessages.Project_FileAlreadyInProject, Path.Combine(folderInProject, name)));
            }
            // Each call makes a new project file holding one language file.
            Xml.ProjectFile xmlProjectFile = new Xml.ProjectFile
            {
                Guid = Guid.NewGuid(),
                Name = name,
                Path = folderInProject,
                Role = EnumConvert.ConvertFileRole(role)
            };
            // Each language file gets a new id and its own new settings bundle id.
            Xml.LanguageFile xmlLanguageFile = new Xml.LanguageFile
            {
                Guid = Guid.NewGuid(),
                SettingsBundleGuid = Guid.NewGuid(),
                LanguageCode = language.IsoAbbreviation
            };
            xmlProjectFile.LanguageFiles.Add(xmlLanguageFile);
            // The XML entries are in the model before the content is uploaded.
            Xml.ProjectFiles.Add(xmlProjectFile);
            LanguageFile file = CreateFileObject(xmlProjectFile, xmlLanguageFile);
            // Copies the content into the project as the file's first version.
            file.UploadNewVersion(filePath, null);
            return file;
        }

        /// <summary>
        /// Merges the translatable files into a new translatable file of the name, in the folder, whose child files
        /// they are (in their order); they stay in the project. A merged file, or a child of one, is not merged again.
        /// </summary>
        public IMergedTranslatableFile MergeFiles(ITranslatableFile[] translatableFiles, string mergedFileName, string folderInProject)
        {
            // Checked first, so nothing is added when any file is already merged or is a child of
            // a merged file.
            if (translatableFiles.Any(f => f is IMergedTranslatableFile || f.MergedFile != null))
            {
                throw new ProjectApiException(ErrorMessages.Project_MergedFileNotMergedAgain);
            }
            // The merged file is a project file of its own, with the translatable role, beside its
            // children.
            Xml.ProjectFile xmlProjectFile = new Xml.ProjectFile
            {
                Guid = Guid.NewGuid(),
                Name = mergedFileName,
                Path = NormalizeFolderInProject(folderInProject),
                Role = Implementation.Xml.FileRole.Translatable
            };
            // The merged file takes the first file's language; an empty array throws on the index
            // before anything enters the model.
            Xml.LanguageFile xmlLanguageFile = new Xml.LanguageFile
            {
                Guid = Guid.NewGuid(),
                SettingsBundleGuid = Guid.NewGuid(),
                LanguageCode = translatableFiles[0].Language.IsoAbbreviation,
                MergeState = Implementation.Xml.MergeState.Merged,
                MergeStateSpecified = true
            };
            // Children are recorded in the given order, which is their order in the merged file;
            // no content is uploaded for the merged file here.
            xmlLanguageFile.ChildFiles.AddRange(translatableFiles.Select(f => new Xml.LanguageFileRef { LanguageFileGuid = f.Guid }));
            xmlProjectFile.LanguageFiles.Add(xmlLanguageFile);
            Xml.ProjectFiles.Add(xmlProjectFile);
            // Its non-empty child list makes CreateFileObject return a MergedTranslatableFile.
            return (IMergedTranslatableFile)CreateFileObject(xmlProjectFile, xmlLanguageFile);
        }

        /// <summary>
        /// Adds a bilingual file of an earlier translation as reference of a translatable file.
        /// </summary>
        public IBilingualReferenceFile AddBilingualReferenceFile(string filePath, ITranslatableFile translatableFile, Language targetLanguage, bool removeExisting)
        {
            // Works on the TranslatableFile class, whose XML entries it changes.
            TranslatableFile file = (TranslatableFile)translatableFile;
            // Without removeExisting, an existing reference for that language is returned and the
            // new file is not copied.
            if (!removeExisting && file.GetBilingualReferenceFile(targetLanguage) != null)
            {
                return file.GetBilingualReferenceFile(targetLanguage);
            }
            // The copy goes to a Reference subfolder under the file's folder in the target
            // language's folder: a.x in Docs for de-DE goes to the de-DE folder's
            // Docs\Reference\a.x.
            string target = Path.Combine(Path.Combine(GetLanguageFolder(targetLanguage, file.PathInProject), "Reference"), Path.GetFileName(filePath));
            Util.CopyFile(filePath, target);
            // The old reference for the language is removed only after the copy, then the new one
            // is recorded by its path relative to the project's folder.
            file.RemoveBilingualReferenceFile(targetLanguage);
            file.XmlProjectFile.PreviousBilingualFiles.Add(new Xml.PreviousBilingualFile
            {
                TargetLanguageCode = targetLanguage.IsoAbbreviation,
                PhysicalPath = MakeRelativePath(target)
            });
            return file.GetBilingualReferenceFile(targetLanguage);
        }

        public IProjectFile[] GetAllProjectFiles()
        {
            // Each call builds new file objects from the model.
            return AllFiles().Cast<IProjectFile>().ToArray();
        }

        public IProjectFile[] GetProjectFiles(Language language)
        {
            return AllFiles().Where(f => Language.Equals(f.Language, language)).Cast<IProjectFile>().ToArray();
        }

        public IProjectFile[] GetProjectFiles(Func<IProjectFile, bool> filter)
        {
            return AllFiles().Cast<IProjectFile>().Where(filter).ToArray();
        }

        /// <summary>
        /// Skip comes before Take: skip 20 and count 10 give the 21st to 30th files of the
        /// language, in model order.
        /// </summary>
        public IList<IProjectFile> GetPagedProjectFiles(Language language, int count, int skip)
        {
            return GetProjectFiles(language).Skip(skip).Take(count).ToList();
        }

        public ITranslatableFile[] GetTranslatableFiles()
        {
            return AllFiles().OfType<ITranslatableFile>().ToArray();
        }

        public ITranslatableFile[] GetTranslatableFiles(Language language)
        {
            return AllFiles().OfType<TranslatableFile>().Where(f => Language.Equals(f.Language, language)).Cast<ITranslatableFile>().ToArray();
        }

        public ITranslatableFile GetTranslatableFile(string filenameInProject, Language language)
        {
            // Matches either the path in the project joined with the file name (Docs\a.x) or the
            // full local path, ignoring case; the first match wins.
            return GetTranslatableFiles(language).FirstOrDefault(f =>
                string.Equals(Path.Combine(f.PathInProject, f.Filename), filenameInProject, StringComparison.OrdinalIgnoreCase)
                || string.Equals(f.LocalFilePath, filenameInProject, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The translatable files whose type the task template takes.
        /// </summary>
        public ITranslatableFile[] GetTranslatableFilesForTask(ITaskTemplate taskTemplate)
        {
            return GetTranslatableFiles().Where(f => taskTemplate.SupportsFileType(f.TaskFileType)).ToArray();
        }

        public IReferenceFile[] GetReferenceFiles()
        {
            return AllFiles().OfType<IReferenceFile>().ToArray();
        }

        /// <summary>
        /// Copies the source files into one target language.
        /// </summary>
        public IProjectFile[] SplitIntoTargetLanguage(IProjectFile[] projectFiles, Language targetLanguage)
        {
            // One result per input file, in the same order; a file that is already in the language
            // returns its existing target.
            return projectFiles.Select(f => SplitIntoLanguage((LanguageFile)f, targetLanguage)).Cast<IProjectFile>().ToArray();
        }

        /// <summary>
        /// Copies each source file into every target language of the project that it does not
        /// have yet, telling the progress handler the number of each file done.
        /// </summary>
        public IProjectFile[] SplitIntoTargetLanguages(IProjectFile[] projectFiles, SplitIntoTargetLanguagesProgressHandler progress)
        {
            List<IProjectFile> result = new List<IProjectFile>();
            int fileNumber = 0;
            foreach (LanguageFile file in projectFiles.Cast<LanguageFile>())
            {
                // A file with its own target languages goes only into those; otherwise into every
                // target language of the project.
                Language[] languages = file.SpecificTargetLanguages.Length > 0 ? file.SpecificTargetLanguages : TargetLanguages;
                // A merged file's child files go on in it.
                bool inMergedFile = (file as TranslatableFile)?.MergedFile != null;
                foreach (Language language in languages)
                {
                    LanguageFile targetFile = SplitIntoLanguage(file, language);
                    // Children of a merged file are still split so the merged file can refer to
                    // them, but they are left out of the result.
                    if (!inMergedFile)
                    {
                        result.Add(targetFile);
                    }
                }
                // Counted per source file, not per language: three files into two languages report
                // 1, 2 and 3.
                fileNumber++;
                if (progress != null)
                {
                    progress(fileNumber);
                }
            }
            return result.ToArray();
        }

        private LanguageFile SplitIntoLanguage(LanguageFile sourceFile, Language targetLanguage)
        {
            // A file already in the language is returned unchanged, so splitting twice copies
            // nothing the second time.
            LanguageFile existing = GetLanguageFile(sourceFile.XmlProjectFile, targetLanguage);
            if (existing != null)
            {
                return existing;
            }
            // The language must be a target of the project; otherwise it throws before anything is
            // added.
            if (GetLanguageDirection(SourceLanguage, targetLanguage) == null)
            {
                throw new ProjectApiException(string.Format(ErrorMessages.Project_NoSuchTargetLanguage, targetLanguage.IsoAbbreviation));
            }
            // The merge state is copied, so a merged source gives a merged target.
            Xml.LanguageFile xmlLanguageFile = new Xml.LanguageFile
            {
                Guid = Guid.NewGuid(),
                SettingsBundleGuid = Guid.NewGuid(),
                LanguageCode = targetLanguage.IsoAbbreviation,
                MergeState = sourceFile.XmlLanguageFile.MergeState,
                MergeStateSpecified = sourceFile.XmlLanguageFile.MergeStateSpecified
            };
            // A merged file in the target language merges its child files in the target language.
            foreach (Xml.LanguageFileRef child in sourceFile.XmlLanguageFile.ChildFiles)
            {
                // Each child is split into the language, or its existing target is found, before
                // the merged target refers to it by id.
                xmlLanguageFile.ChildFiles.Add(new Xml.LanguageFileRef { LanguageFileGuid = SplitIntoLanguage(GetProjectFile(child.LanguageFileGuid), targetLanguage).Guid });
            }
            // Joins the source's project file, so source and target share the project file id.
            sourceFile.XmlProjectFile.LanguageFiles.Add(xmlLanguageFile);
            LanguageFile targetFile = CreateFileObject(sourceFile.XmlProjectFile, xmlLanguageFile);
            // The target's first version is a copy of the source's current local file, under the
            // source's current name and last write time.
            using (FileStream stream = File.OpenRead(sourceFile.LocalFilePath))
            {
                targetFile.UploadNewVersion(stream, sourceFile.CurrentFilename, File.GetLastWriteTimeUtc(sourceFile.LocalFilePath), null);
            }
            return targetFile;
        }

        internal IEnumerable<LanguageFile> AllFiles()
        {
            // Deferred: the model is read when the result is enumerated, and each enumeration
            // makes new file objects.
            return Xml.ProjectFiles.SelectMany(p => p.LanguageFiles.Select(l => CreateFileObject(p, l)));
        }

        internal ILanguageFile[] GetLanguageFiles(Xml.ProjectFile xmlProjectFile)
        {
            return xmlProjectFile.LanguageFiles.Select(l => (ILanguageFile)CreateFileObject(xmlProjectFile, l)).ToArray();
        }

        internal LanguageFile GetLanguageFile(Xml.ProjectFile xmlProjectFile, Language language)
        {
            // Compares through Language.Equals on a Language built from each stored code; null
            // when the file has no version in that language.
            Xml.LanguageFile xmlLanguageFile = xmlProjectFile.LanguageFiles.FirstOrDefault(l => Language.Equals(new Language(l.LanguageCode), language));
            return xmlLanguageFile == null ? null : CreateFileObject(xmlProjectFile, xmlLanguageFile);
        }

        /// <summary>
        /// The file with the language file id; null when the project has none.
        /// </summary>
        internal LanguageFile GetProjectFile(Guid languageFileGuid)
        {
            // Searches every project file in turn and returns the first language file with the id.
            foreach (Xml.ProjectFile xmlProjectFile in Xml.ProjectFiles)
            {
                Xml.LanguageFile xmlLanguageFile = xmlProjectFile.LanguageFiles.FirstOrDefault(l => l.Guid == languageFileGuid);
                if (xmlLanguageFile != null)
                {
                    return CreateFileObject(xmlProjectFile, xmlLanguageFile);
                }
            }
            return null;
        }

        IProjectFile IProject.GetProjectFile(Guid languageFileGuid)
        {
            return GetProjectFile(languageFileGuid);
        }

        internal LanguageFile CreateFileObject(Xml.ProjectFile xmlProjectFile, Xml.LanguageFile xmlLanguageFile)
        {
            // The project file's role picks the class; a translatable language file with child
            // files is a merged one, and any other role gives a plain LanguageFile.
            switch (xmlProjectFile.Role)
            {
                case Implementation.Xml.FileRole.Translatable:
                    return xmlLanguageFile.ChildFiles.Count > 0
                        ? new MergedTranslatableFile(this, xmlProjectFile, xmlLanguageFile)
                        : new TranslatableFile(this, xmlProjectFile, xmlLanguageFile);
                case Implementation.Xml.FileRole.Localizable:
                    return new LocalizableFile(this, xmlProjectFile, xmlLanguageFile);
                case Implementation.Xml.FileRole.Reference:
                    return new ReferenceFile(this, xmlProjectFile, xmlLanguageFile);
                case Implementation.Xml.FileRole.Auxiliary:
                    return new AuxiliaryFile(this, xmlProjectFile, xmlLanguageFile);
                default:
                    return new LanguageFile(this, xmlProjectFile, xmlLanguageFile);
            }
        }

        /// <summary>
        /// The language file's settings bundle goes with it, and removing the last language file
        /// also removes its project file, so no project file is left without languages.
        /// </summary>
        internal void RemoveXmlLanguageFile(Xml.ProjectFile xmlProjectFile, Xml.LanguageFile xmlLanguageFile)
        {
            xmlProjectFile.LanguageFiles.Remove(xmlLanguageFile);
            Repository.SettingsBundles.RemoveSettingsBundle(xmlLanguageFile.SettingsBundleGuid);
            if (xmlProjectFile.LanguageFiles.Count == 0)
            {
                Xml.ProjectFiles.Remove(xmlProjectFile);
            }
        }

        /// <summary>
        /// The folder of a language's files, under the given folder in the project.
        /// </summary>
        internal string GetLanguageFolder(Language language, string folderInProject)
        {
            // A project in place keeps its source files where they are, beside its project file.
            string languageFolder = IsInPlace && Language.Equals(language, SourceLanguage)
                ? Path.GetDirectoryName(ProjectFilePath)
                : ProjectsProviderImpl.PathUtil.GetProjectLanguageDirectory(IsInPlace, ProjectFilePath, LocalDataFolder, language);
            // No folder in the project gives the language folder itself; "Docs" gives its Docs
            // subfolder.
            return string.IsNullOrEmpty(folderInProject) ? languageFolder : Path.Combine(languageFolder, folderInProject);
        }

        internal string MakeAbsolutePath(string path)
        {
            // Turns a stored relative path into one under the project's folder.
            return ProjectsProviderImpl.PathUtil.MakeAbsolutePath(path, LocalDataFolder);
        }

        internal string MakeRelativePath(string path)
        {
            // Makes a path relative to the project's folder, the form paths are stored in.
            return ProjectsProviderImpl.PathUtil.MakeRelativePath(path, LocalDataFolder);
        }

        private static string NormalizeFolderInProject(string folderInProject)
        {
            if (string.IsNullOrEmpty(folderInProject))
            {
                return string.Empty;
            }
            // Both slash kinds become the platform separator and outer separators are trimmed:
            // "/Docs/Sub/" becomes "Docs\Sub" on Windows; null or empty becomes empty.
            return folderInProject.Replace('/', Path.DirectorySeparatorChar).Replace('\\', Path.DirectorySeparatorChar).Trim(Path.DirectorySeparatorChar);
        }

        #endregion

        #region Users

        internal string CurrentUserId
        {
            // The provider's current user, recorded as the creator of tasks made here.
            get { return ProjectsProviderImpl.UserProvider.CurrentUser.UserId; }
        }

        /// <summary>
        /// The user with the id, from the project's users or the provider's; a user known to
        /// neither is made from the id alone.
        /// </summary>
        internal IUser GetUser(string userId)
        {
            // Tries the project's users, then the provider's, then makes a user from the id alone.
            return Repository.GetUserById(userId) ?? ProjectsProviderImpl.UserProvider.GetUserById(userId) ?? new User(userId);
        }

        public IUser[] GetProjectUsers()
        {
            return _repository.Users;
        }

        public void AddUsersToCache(IUser[] users)
        {
            // Adds the users to the project's repository, where GetUser looks first.
            Repository.AddUsers(users);
        }

        /// <summary>
        /// Local projects need no check-out, so their files can always be worked on.
        /// </summary>
        public bool HasUserPermissionToCheckoutFiles(IProjectFile[] projectFiles, bool showMessage)
        {
            // Ignores both arguments and never shows a message.
            return true;
        }

        #endregion

        #region Statistics

        /// <summary>
        /// The analysis of a language direction: that of its translatable files (which the analysis task gives theirs),
        /// added up; complete when each file's is.
        /// </summary>
        public IAnalysisStatistics GetAnalysisStatistics(ILanguageDirection languageDirection)
        {
            // Every call replaces the direction's stored analysis with an empty one, so the totals
            // are summed anew and never added onto earlier ones.
            Xml.LanguageDirection xml = ((LanguageDirection)languageDirection).XmlLanguageDirection;
            xml.AnalysisStatistics = new Xml.AnalysisStatistics();
            AnalysisStatistics statistics = new AnalysisStatistics(xml.AnalysisStatistics, AnalysisBands);
            // Only the translatable files in the direction's target language are summed.
            IAnalysisStatistics[] files = GetTranslatableFiles(languageDirection.TargetLanguage).Select(f => f.AnalysisStatistics).ToArray();
            foreach (IAnalysisStatistics file in files)
            {
                statistics.Perfect.Increment(file.Perfect);
                statistics.InContextExact.Increment(file.InContextExact);
                statistics.Exact.Increment(file.Exact);
                statistics.Locked.Increment(file.Locked);
                statistics.New.Increment(file.New);
                statistics.Repetitions.Increment(file.Repetitions);
                statistics.Total.Increment(file.Total);
                // Fuzzy bands are added pairwise up to the shorter list: a file with 5 bands added
                // to 4 bands of the project contributes only its first 4.
                for (int i = 0; i < statistics.Fuzzy.Length && i < file.Fuzzy.Length; i++)
                {
                    statistics.Fuzzy[i].Increment(file.Fuzzy[i]);
                }
            }
            // UpdateAll runs only when there is at least one file and every file's analysis is
            // complete; with no files the empty totals are returned as they are.
            if (files.Length > 0 && files.All(f => f.AnalysisStatus == ValueStatus.Complete))
            {
                statistics.UpdateAll();
            }
            return statistics;
        }

        public IConfirmationStatistics GetConfirmationStatistics(ILanguageDirection languageDirection)
        {
            Xml.LanguageDirection xml = ((LanguageDirection)languageDirection).XmlLanguageDirection;
            // Created on first use and kept afterwards, unlike the analysis, which is rebuilt on
            // every call.
            if (xml.ConfirmationStatistics == null)
            {
                xml.ConfirmationStatistics = new Xml.ConfirmationStatistics();
            }
            return new ConfirmationStatistics(xml.ConfirmationStatistics);
        }

        #endregion

        #region Tasks and reports

        public IAutomaticTask[] AutomaticTasks
        {
            // New task objects from the model on each read, only for items that are automatic
            // tasks.
            get { return Xml.Tasks.Items.OfType<Xml.AutomaticTask>().Select(t => (IAutomaticTask)new AutomaticTask(this, t)).ToArray(); }
        }

        public IManualTask[] ManualTasks
        {
            get { return Xml.Tasks.Items.OfType<Xml.ManualTask>().Select(t => (IManualTask)new ManualTask(this, t)).ToArray(); }
        }

        /// <summary>
        /// Puts an automatic task on the files into the project; it runs when the task runner takes
        /// it up.
        /// </summary>
        public IAutomaticCollaborativeTask CreateNewAutomaticTask(ITaskTemplate taskTemplate, IProjectFile[] projectFiles)
        {
            Util.CheckArgumentNotNull("taskTemplate", taskTemplate);
            // The task starts in the Created status; this method does not run it.
            Xml.AutomaticTask xml = new Xml.AutomaticTask
            {
                Guid = Guid.NewGuid(),
                Name = taskTemplate.Name,
                Description = taskTemplate.Description,
                CreatedAt = DateTime.UtcNow,
                CreatedBy = CurrentUserId,
                Status = Implementation.Xml.TaskStatus.Created
            };
            // A complex template records its own id and its sub-templates' ids, in order; any
            // other template records only its own id.
            IComplexTaskTemplate complexTemplate = taskTemplate as IComplexTaskTemplate;
            if (complexTemplate != null)
            {
                xml.ComplexTaskTemplateId = complexTemplate.Id;
                xml.TaskTemplateIds.AddRange(complexTemplate.SubTaskTemplates.Select(t => t.Id));
            }
            else
            {
                xml.TaskTemplateIds.Add(taskTemplate.Id);
            }
            // The task is in the model before its files are added.
            Xml.Tasks.Items.Add(xml);
            AutomaticTask task = new AutomaticTask(this, xml);
            // Reference files are added for reference and all other files as translatable; a null
            // array adds none.
            foreach (IProjectFile file in projectFiles ?? new IProjectFile[0])
            {
                task.AddFile(file, file is IReferenceFile ? FilePurpose.Reference : FilePurpose.Translatable);
            }
            return task;
        }

        public IManualTask CreateNewManualTask(IManualTaskTemplate manualTaskTemplate)
        {
            Util.CheckArgumentNotNull("manualTaskTemplate", manualTaskTemplate);
            Xml.ManualTask xml = new Xml.ManualTask
            {
                Guid = Guid.NewGuid(),
                Name = manualTaskTemplate.Name,
                Description = manualTaskTemplate.Description,
                CreatedAt = DateTime.UtcNow,
                CreatedBy = CurrentUserId,
                Status = Implementation.Xml.TaskStatus.Created
            };
            xml.TaskTemplateIds.Add(manualTaskTemplate.Id);
            Xml.Tasks.Items.Add(xml);
            return new ManualTask(this, xml);
        }

        public void RemoveManualTask(IManualTask manualTask)
        {
            // Only the first guid of the task's id counts, and every task item with that guid is
            // removed, automatic ones included.
            Guid guid = manualTask.Id.ToGuidArray()[0];
            Xml.Tasks.Items.RemoveAll(t => t.Guid == guid);
        }

        internal ITaskFile FindTaskFile(Guid taskFileGuid)
        {
            // Searches automatic tasks before manual ones; the first file with the id wins, null
            // when none has it.
            return AutomaticTasks.Cast<IScheduledTask>().Concat(ManualTasks).SelectMany(t => t.Files).FirstOrDefault(f => f.Id == taskFileGuid);
        }

        /// <summary>
        /// Writes a report of a task into the project's reports folder and adds it to the task.
        /// </summary>
        internal IReport AddReport(ScheduledTask task, ITaskTemplate taskTemplate, string name, string description, string data, ILanguageDirection languageDirection)
        {
            // Each report gets a new random file name, so reports never overwrite one another;
            // null data writes an empty file.
            string fileName = Guid.NewGuid() + ".xml";
            string path = Path.Combine(Path.Combine(LocalDataFolder, ReportsFolder), fileName);
            // Creates the Reports folder when it does not exist yet.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, data ?? string.Empty);
            Xml.TaskReport xml = new Xml.TaskReport
            {
                Guid = Guid.NewGuid(),
                Name = name,
                Description = description,
                TaskTemplateId = taskTemplate == null ? null : taskTemplate.Id,
                LanguageDirectionGuid = languageDirection == null ? Guid.Empty : languageDirection.Guid,
                PhysicalPath = MakeRelativePath(path)
            };
            // The report is kept with its task through its path relative to the project's folder.
            task.XmlTask.Reports.Add(xml);
            return new Report(this, task, xml);
        }

        /// <summary>
        /// The reports of the project's analysis tasks.
        /// </summary>
        public IReport[] GetAnalyseReport()
        {
            // A report counts when its template id contains "Analysis" in any letter case; reports
            // without a template are left out.
            return AutomaticTasks.SelectMany(t => t.Reports)
                .Where(r => r.TaskTemplate != null && r.TaskTemplate.Id.IndexOf("Analysis", StringComparison.OrdinalIgnoreCase) >= 0)
                .ToArray();
        }

        /// <summary>
        /// The imports of project packages that made or updated the project, which its file holds: a listed project
        /// whose file is gone with its folder can't tell them.
        /// </summary>
        public IProjectPackageImport[] ProjectPackageImportOperations
        {
            get
            {
                // Throws instead of reading the import list from a model whose file is gone.
                if (_repository.IsFileGone)
                {
                    throw new DirectoryNotFoundException(string.Format(ErrorMessages.Project_FileNotFound, ProjectFilePath));
                }
                return Xml.PackageOperations.ProjectPackageImportOperations.Select(x => (IProjectPackageImport)new ProjectPackageImport(this, x)).ToArray();
            }
        }

        public IPublishProjectOperation PublishProjectOperation
        {
            get { return _publishProjectOperation; }
        }

        #endregion

        #region Operations

        public bool AllowsOperation(string operationId)
        {
            // No factory, or no operation for the id, means the operation is not allowed.
            IProjectOperation operation = ResolveOperation(operationId);
            return operation != null && operation.IsAllowed(this, operationId);
        }

        public IProjectOperationResult ExecuteOperation(string operationId, params object[] args)
        {
            // Unlike AllowsOperation, this throws when no operation resolves, and it does not ask
            // IsAllowed before running.
            return RequireOperation(operationId).Execute(this, operationId, args);
        }

        public System.Threading.Tasks.Task<IProjectOperationResult> ExecuteOperationAsync(string operationId, params object[] args)
        {
            return RequireOperation(operationId).ExecuteAsync(this, operationId, args);
        }

        private IProjectOperation ResolveOperation(string operationId)
        {
            IProjectOperationFactory factory = ProjectsProviderImpl.ProjectOperationFactory;
            // Resolved anew with this project on each call; null when the provider has no factory.
            return factory == null ? null : factory.Resolve(operationId, this);
        }

        private IProjectOperation RequireOperation(string operationId)
        {
            IProjectOperation operation = ResolveOperation(operationId);
            if (operation == null)
            {
                throw new ProjectApiException(string.Format(ErrorMessages.Project_OperationNotAvailable, operationId));
            }
            return operation;
        }

        #endregion

        #region Life cycle

        /// <summary>
        /// Starts the project: marks it in progress, puts its start task template on its files
        /// and writes it.
        /// </summary>
        public void Start()
        {
            // Only a pending project is marked started and given its start task; a project in any
            // other status is just saved.
            if (Info.Status == Implementation.Xml.ProjectStatus.Pending)
            {
                Info.Status = Implementation.Xml.ProjectStatus.Started;
                Info.StartedAt = DateTime.UtcNow;
                Info.StartedAtSpecified = true;
                ITaskTemplate startTemplate = StartTaskTemplate;
                if (startTemplate != null)
                {
                    // The start task covers the translatable files in the source language.
                    CreateNewAutomaticTask(startTemplate, GetTranslatableFiles(SourceLanguage));
                }
            }
            Save();
        }

        /// <summary>
        /// Writes the project file and the projects provider's list.
        /// </summary>
        public virtual void Save()
        {
            // PackageProject overrides this with the same first two steps but no list update, as a
            // package project is not in the provider's list.
            WriteBack();
            _repository.Save();
            ProjectsProviderImpl.UpdateListItem(this);
        }

        /// <summary>
        /// Makes a cloud project a local one (as when its project is deleted in the cloud): it is no longer cloud based,
        /// in a cloud folder, of a cloud account or of the cloud's origin; its files and tasks stay.
        /// </summary>
        public void MakeLocal()
        {
            // Clears the cloud flag, the cloud location and the account and origin settings; files
            // and tasks stay, and the change is not written until Save.
            Info.IsCloudBased = false;
            Info.LanguageCloudLocation = null;
            AccountId = null;
            ProjectOrigin = null;
            ProjectsProviderImpl.UpdateListItem(this);
        }

        public void ForceReload()
        {
            // Unloads, drops objects cached on the old model, then loads the file again; unlike
            // Unload it leaves the translation providers alone.
            _repository.Unload();
            DiscardCachedObjects();
            _repository.Load();
        }

        public void Unload()
        {
            // Releases the translation providers before the model is unloaded.
            TranslationProviderCache.ReleaseTranslationProviders();
            _repository.Unload();
            DiscardCachedObjects();
        }

        /// <summary>
        /// Removes the project from its provider and deletes the project's folder.
        /// </summary>
        public void Delete()
        {
            // A project in place shares its folder with the user's files, so only what it made is
            // deleted.
            if (IsInPlace)
            {
                DeleteInPlace();
                return;
            }
            // Removed from the provider and unloaded before its folder is deleted with everything
            // in it, project file included.
            ProjectsProviderImpl.RemoveProject(this);
            Unload();
            if (Directory.Exists(LocalDataFolder))
            {
                Directory.Delete(LocalDataFolder, true);
            }
        }

        /// <summary>
        /// A project in place shares its folder with the files the user opened: it deletes its project file and the
        /// files it made (every version of its target language files), and the language folders they leave empty;
        /// the source files stay where they are.
        /// </summary>
        private void DeleteInPlace()
        {
            // Collected before Unload, while the model is still there; source files are never
            // included, and every version of each other file is.
            string[] madeFiles = AllFiles().Where(file => !file.IsSource)
                .SelectMany(file => file.XmlLanguageFile.FileVersions.Select(version => MakeAbsolutePath(version.PhysicalPath)))
                .ToArray();
            // Read before the project is removed and unloaded.
            string projectFilePath = ProjectFilePath;
            ProjectsProviderImpl.RemoveProject(this);
            Unload();
            foreach (string path in madeFiles.Where(File.Exists))
            {
                File.Delete(path);
            }
            // Each distinct folder of those files is removed once, and only when it exists and is
            // empty; folders that still hold anything stay.
            foreach (string folder in madeFiles.Select(Path.GetDirectoryName).Distinct(StringComparer.OrdinalIgnoreCase)
                .Where(folder => Directory.Exists(folder) && Util.IsEmptyOrNonExistingDirectory(folder)))
            {
                Directory.Delete(folder);
            }
            if (File.Exists(projectFilePath))
            {
                File.Delete(projectFilePath);
            }
        }

        /// <summary>
        /// Gives the project, its language directions and its files new ids.
        /// </summary>
        public void RefreshGuids()
        {
            // Removed under its old id and added back under the new one, so the provider lists it
            // by the new id; the new ids are not written until Save.
            ProjectsProviderImpl.RemoveProject(this);
            Xml.Guid = Guid.NewGuid();
            foreach (Xml.LanguageDirection languageDirection in Xml.LanguageDirections)
            {
                languageDirection.Guid = Guid.NewGuid();
            }
            foreach (Xml.ProjectFile projectFile in Xml.ProjectFiles)
            {
                projectFile.Guid = Guid.NewGuid();
                foreach (Xml.LanguageFile languageFile in projectFile.LanguageFiles)
                {
                    languageFile.Guid = Guid.NewGuid();
                }
            }
            // Cached objects made with the old ids are dropped.
            DiscardCachedObjects();
            ProjectsProviderImpl.AddProject(this);
        }

        private static void MoveFolder(string from, string to)
        {
            // A missing source folder is no error: nothing moves.
            if (!Directory.Exists(from))
            {
                return;
            }
            // An existing target must be empty; it is deleted first because Directory.Move fails
            // when the target exists.
            if (Directory.Exists(to) && !Util.IsEmptyOrNonExistingDirectory(to))
            {
                throw new ProjectApiException(string.Format(ErrorMessages.Project_FolderNotEmpty, to));
            }
            if (Directory.Exists(to))
            {
                Directory.Delete(to);
            }
            Directory.Move(from, to);
        }

        #endregion

        public override string ToString()
        {
            // Shows the project by its name.
            return Name;
        }
    }
}
