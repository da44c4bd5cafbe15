/*
 * Records a package creation in the project's XML as soon as it is constructed, then, when the
 * operation runs, builds a package project in a temporary folder, copies the project's cascades
 * into it, adds the tasks' files and manual tasks, and writes the package file. The package file's
 * path is stored in the record and the language files are stamped with the package id.
 * DownloadPackage copies that file only after the operation completed, and OnFinished saves the
 * project so the record and stamps are kept.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.ProjectApi.Implementation.Repositories;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// Makes a project package of manual tasks of a project: a package project with the
    /// project's configuration, the tasks' files (each target file with its source file) and the
    /// tasks, written into a package file that <see cref="DownloadPackage"/> then copies where the
    /// package goes. The project keeps a record of the creation.
    /// </summary>
    public class ProjectPackageCreation : PackageOperation, IProjectPackageCreation
    {
        private readonly IManualTask[] _tasks;
        private readonly ProjectPackageCreationOptions _options;

        internal ProjectPackageCreation(Project project, IManualTask[] tasks, string packageName, string comment, ProjectPackageCreationOptions options)
            : base(project, new Xml.ProjectPackageCreation
            {
                Guid = Guid.NewGuid(),
                PackageGuid = Guid.NewGuid(),
                PackageName = packageName,
                Comment = comment,
                Status = Xml.PackageStatus.NotStarted
            })
        {
            // Checked after the base constructor, which has already received a record holding the
            // package name.
            Util.CheckArgumentNotNull("tasks", tasks);
            Util.CheckArgumentNotNull("packageName", packageName);
            _tasks = tasks;
            _options = options ?? new ProjectPackageCreationOptions();
            // Each task is recorded by the first Guid of its id.
            XmlCreation.Tasks.AddRange(tasks.Select(t => new Xml.TaskRef { TaskGuid = t.Id.ToGuidArray()[0] }));
            XmlCreation.Files.AddRange(tasks.SelectMany(t => t.Files).Select(f => new Xml.TaskFileRef { TaskFileGuid = f.Id }));
            // Earliest due date of the tasks, in UTC; with no tasks the minimum falls back to
            // DateTime.MaxValue and DueDateSpecified is then false. Example: tasks due on the 3rd
            // and the 5th give the 3rd.
            XmlCreation.DueDate = tasks.Select(t => t.DueDate).DefaultIfEmpty(DateTime.MaxValue).Min().ToUniversalTime();
            XmlCreation.DueDateSpecified = XmlCreation.DueDate != DateTime.MaxValue.ToUniversalTime();
            ((ProjectRepository)project.ProjectRepository).XmlProject.PackageOperations.ProjectPackageCreationOperations.Add(XmlCreation);
        }

        private Xml.ProjectPackageCreation XmlCreation
        {
            get { return (Xml.ProjectPackageCreation)XmlOperation; }
        }

        public override bool PackageExists
        {
            // False before Execute sets the path, and again if the file has been deleted since.
            get { return XmlCreation.Path != null && File.Exists(XmlCreation.Path); }
        }

        /// <summary>
        /// Copies the package file that <see cref="IPackageOperation.Start"/> made to the path.
        /// </summary>
        public void DownloadPackage(string destinationFilePath)
        {
            Util.CheckArgumentNotNull("destinationFilePath", destinationFilePath);
            // Requires both a completed status and the file still on disk.
            if (Status != PackageStatus.Completed || !PackageExists)
            {
                throw new ProjectApiException(string.Format(ErrorMessages.Package_NotCreated, Name));
            }
            Util.CopyFile(XmlCreation.Path, destinationFilePath);
        }

        protected override void Execute()
        {
            ProjectsProvider provider = ProjectImpl.ProjectsProviderImpl;
            // Each run gets its own temporary folder; the package project is placed in a subfolder
            // named after the project.
            string folder = provider.CreateTemporaryFolder();
            PackageProject packageProject = provider.CreatePackageProject(ProjectImpl.Name, PackageType.ProjectPackage, ProjectImpl.SourceLanguage,
                Path.Combine(folder, ProjectImpl.Name), ProjectImpl.Guid, ProjectImpl.CreatedAt, ProjectImpl.CreatedBy, ProjectImpl);
            packageProject.PackageGuid = PackageId;
            packageProject.Comment = Comment;
            packageProject.Description = ProjectImpl.Description;
            packageProject.DueDate = ProjectImpl.DueDate;
            // The project's cascade is copied first, then each package language direction gets the
            // cascade of the project's direction with the same languages; a direction without one
            // keeps what the package project gave it.
            CopyCascade(ProjectImpl.CascadeItem, packageProject, packageProject.CascadeItem, null);
            foreach (ILanguageDirection languageDirection in packageProject.LanguageDirections)
            {
                ILanguageDirection from = ProjectImpl.GetLanguageDirection(languageDirection.SourceLanguage, languageDirection.TargetLanguage);
                if (from != null)
                {
                    CopyCascade(from.CascadeItem, packageProject, languageDirection.CascadeItem, languageDirection);
                }
            }

            List<ITaskFile> taskFiles = _tasks.SelectMany(t => t.Files).Cast<ITaskFile>().ToList();
            // Stops early once cancellation is asked for; project files that are not language
            // files are skipped.
            for (int i = 0; i < taskFiles.Count && !CancelRequested; i++)
            {
                ILanguageFile file = taskFiles[i].ProjectFile as ILanguageFile;
                if (file == null)
                {
                    continue;
                }
                // Progress runs from 0 to 90 over the files, leaving the rest for writing the
                // package. Example: with 10 files, the third (i=2) reports 18.
                ReportProgress(i * 90 / taskFiles.Count, string.Format(StringResources.ProjectPackageCreation_AddingFile, file.FilenameInProject, file.Language.IsoAbbreviation));
                // A target file's source file goes in first; AddFile skips files the package
                // already has, so a source shared by several targets is added once.
                if (!file.IsSource && file.SourceLanguageFile != null)
                {
                    AddFile(packageProject, file.SourceLanguageFile);
                }
                AddFile(packageProject, file);
            }
            // A cancelled run stops before any task is added or the package written, so no path is
            // recorded.
            if (CancelRequested)
            {
                return;
            }
            foreach (IManualTask task in _tasks)
            {
                packageProject.AddManualTask(task, task.Files.Cast<ITaskFile>().ToArray(), this);
            }

            ReportProgress(90, string.Format(StringResources.ProjectPackageCreation_WritingPackage, Name));
            string packageFilePath = Path.Combine(folder, Name + FileTypes.ProjectPackageFileExtension);
            packageProject.CreatePackage(packageFilePath);
            // Stored only after the package is written, so PackageExists stays false if writing
            // throws.
            XmlCreation.Path = packageFilePath;
            // Only files of the concrete LanguageFile type are stamped with the time and this
            // package's id.
            foreach (LanguageFile file in taskFiles.Select(f => f.ProjectFile).OfType<LanguageFile>())
            {
                file.XmlLanguageFile.LastProjectPackageCreatedAt = DateTime.UtcNow;
                file.XmlLanguageFile.LastProjectPackageCreatedAtSpecified = true;
                file.XmlLanguageFile.CurrentProjectPackageGuid = PackageId;
            }
        }

        /// <summary>
        /// Writes the project with the record of the creation.
        /// </summary>
        protected override void OnFinished()
        {
            ProjectImpl.Save();
        }

        private void AddFile(PackageProject packageProject, ILanguageFile file)
        {
            if (packageProject.GetProjectFile(file.Guid) != null)
            {
                return;
            }
            // Reference files are checked before localizable ones; a file of neither kind is not
            // added.
            IReferenceFile referenceFile = file as IReferenceFile;
            if (referenceFile != null)
            {
                packageProject.AddReferenceFile(referenceFile, this);
            }
            else if (file is ILocalizableFile)
            {
                packageProject.AddLocalizableFile((ILocalizableFile)file, this);
            }
        }

        /// <summary>
        /// The package's cascade keeps the main translation memories when the options include
        /// them, and machine translation unless the options remove it.
        /// </summary>
        private void CopyCascade(ProjectCascadeItem from, PackageProject packageProject, ProjectCascadeItem to, ILanguageDirection languageDirection)
        {
            // Nothing is copied when either cascade is missing.
            if (from != null && to != null)
            {
                // Project translation memories are kept unless the options say None.
                packageProject.CopyTranslationProviderCascade(from, to, _options.IncludeMainTranslationMemories,
                    _options.ProjectTranslationMemoryOptions != ProjectTranslationMemoryOptions.None, _options.RemoveAutomatedTranslationProviders, languageDirection, null);
            }
        }
    }
}
