/*
 * Runs the import as a package operation. The package is extracted to a temporary folder and read
 * with a ProjectRepository, and its project is found through the provider. The import's XML record
 * is added to that project's package operations before any file is touched. Returned target files
 * are then uploaded as new versions one at a time, and their task files and the package's tasks
 * are recorded in that same record. OnFinished then writes the project, so the record and the new
 * versions reach the project file together.
 */
using System;
using System.IO;
using System.Linq;
using Garletor.ProjectApi.Implementation.Repositories;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// Brings a return package back into the project it was made for (the project of the
    /// provider with the package project's id): each file the package returns becomes the latest
    /// version of the project's file with its id, and the tasks it returns are completed. A
    /// package the project has imported before is not imported again.
    /// </summary>
    public class ReturnPackageImport : PackageOperation, IReturnPackageImport
    {
        /// <summary>
        /// Used to get a temporary folder and the path util, and to find the project the package
        /// belongs to.
        /// </summary>
        private readonly ProjectsProvider _projectsProvider;

        /// <summary>
        /// The record starts with no project and the status NotStarted. Its package name is the
        /// file name without extension, so "in/job.zip" gives "job".
        /// </summary>
        internal ReturnPackageImport(ProjectsProvider projectsProvider, string packageFilePath)
            : base(null, new Xml.ReturnPackageImport
            {
                Guid = Guid.NewGuid(),
                Path = packageFilePath,
                PackageName = Path.GetFileNameWithoutExtension(packageFilePath),
                Status = Xml.PackageStatus.NotStarted
            })
        {
            Util.CheckArgumentNotNull("packageFilePath", packageFilePath);
            _projectsProvider = projectsProvider;
        }

        private Xml.ReturnPackageImport XmlImport
        {
            get { return (Xml.ReturnPackageImport)XmlOperation; }
        }

        /// <summary>
        /// False when no path is recorded, and also when the file has been moved or deleted since.
        /// </summary>
        public override bool PackageExists
        {
            get { return XmlImport.Path != null && File.Exists(XmlImport.Path); }
        }

        protected override void Execute()
        {
            ReportProgress(0, string.Format(StringResources.PackageImport_Reading, Name));
            string extracted = _projectsProvider.CreateTemporaryFolder();
            ProjectRepository packageRepository = new ProjectRepository(PackageArchive.Extract(XmlImport.Path, extracted), _projectsProvider.PathUtil);
            packageRepository.Load();
            // The package's project file is read as an ordinary project file. It is accepted only
            // when the serializer yields the PackageProject subclass and its type is
            // ReturnPackage; a plain project file or any other package type is rejected.
            Xml.PackageProject packageXml = packageRepository.XmlProject as Xml.PackageProject;
            if (packageXml == null || packageXml.PackageType != Xml.PackageType.ReturnPackage)
            {
                throw new ProjectApiException(string.Format(ErrorMessages.Package_NotAReturnPackage, XmlImport.Path));
            }
            // A project the provider doesn't know, or one that isn't a Project, ends the import
            // before anything is recorded.
            Project project = _projectsProvider.GetProject(packageXml.Guid) as Project;
            if (project == null)
            {
                throw new ProjectApiException(string.Format(ErrorMessages.ReturnPackageImport_ProjectDoesNotExist, packageXml.GeneralProjectInfo.Name, packageXml.Guid));
            }
            // Set here so OnFinished saves the project even when the import stops early below.
            ProjectImpl = project;
            XmlImport.PackageGuid = packageXml.PackageGuid;
            XmlImport.Comment = packageXml.Comment;
            Xml.PackageOperations operations = ((ProjectRepository)project.ProjectRepository).XmlProject.PackageOperations;
            // Checked before the new record is added, so the record can't match itself. Only
            // completed imports count: an earlier import of the same package that failed or was
            // cancelled doesn't block this one.
            bool importedBefore = operations.ReturnPackageImportOperations.Any(o => o.PackageGuid == packageXml.PackageGuid && o.Status == Xml.PackageStatus.Completed);
            // Added even for a repeat, so the skipped attempt is kept in the project's history
            // once saved.
            operations.ReturnPackageImportOperations.Add(XmlImport);
            if (importedBefore)
            {
                ReportMessage(Name, string.Format(ErrorMessages.ReturnPackageImport_AlreadyImported, Name, project.Name), MessageLevel.Warning);
                return;
            }

            PackageProject packageProject = new PackageProject(_projectsProvider, packageRepository);
            // Source files and files missing from the extracted folder are left out. The array
            // also decides below which task files are completed.
            LanguageFile[] returned = packageProject.AllFiles().Where(f => !f.IsSource && f.LocalFilePath != null && File.Exists(f.LocalFilePath)).ToArray();
            // Cancellation is checked before each file. Progress with 4 files reports 0, 25, 50
            // and 75.
            for (int i = 0; i < returned.Length && !CancelRequested; i++)
            {
                LanguageFile file = returned[i];
                ReportProgress(i * 100 / returned.Length, string.Format(StringResources.ReturnPackageImport_ImportingFile, file.FilenameInProject, file.Language.IsoAbbreviation));
                // Matched by guid; a returned file the project no longer has is only warned about.
                LanguageFile target = project.GetProjectFile(file.Guid);
                if (target == null)
                {
                    ReportMessage(Name, string.Format(ErrorMessages.ReturnPackageImport_FileNotInProject, file.FilenameInProject, file.Language.IsoAbbreviation, project.Name), MessageLevel.Warning);
                    continue;
                }
                using (FileStream stream = File.OpenRead(file.LocalFilePath))
                {
                    target.UploadNewVersion(stream, file.CurrentFilename, File.GetLastWriteTimeUtc(file.LocalFilePath), Name);
                }
                target.XmlLanguageFile.LastReturnPackageImportedAt = DateTime.UtcNow;
                target.XmlLanguageFile.LastReturnPackageImportedAtSpecified = true;
                // Every task file, in any manual task, that refers to this project file is
                // recorded, not only those of the package's tasks.
                XmlImport.Files.AddRange(project.ManualTasks.SelectMany(t => t.Files).Where(f => f.ProjectFileId == target.Guid).Select(f => new Xml.TaskFileRef { TaskFileGuid = f.Id }));
            }
            // A cancel skips completing the tasks, but file versions already uploaded stay.
            if (CancelRequested)
            {
                return;
            }
            foreach (Xml.TaskRef taskRef in packageXml.PackageTasks)
            {
                // Compared through the first guid of the TaskId; a task the project no longer has
                // is skipped silently.
                ManualTask task = (ManualTask)project.ManualTasks.FirstOrDefault(t => t.Id.ToGuidArray()[0] == taskRef.TaskGuid);
                if (task != null)
                {
                    // Only task files whose project file came back are completed. The task itself
                    // is marked Completed even if some of its files were not returned.
                    foreach (TaskFile taskFile in task.TaskFiles.Where(f => returned.Any(r => r.Guid == f.ProjectFileId)))
                    {
                        taskFile.Complete();
                    }
                    task.SetStatus(TaskStatus.Completed);
                    XmlImport.Tasks.Add(new Xml.TaskRef { TaskGuid = taskRef.TaskGuid });
                }
            }
        }

        /// <summary>
        /// Writes the project with the files and tasks the package returned and the record of the
        /// import.
        /// </summary>
        protected override void OnFinished()
        {
            // Null when the package was rejected or its project wasn't found, leaving nothing to
            // save.
            if (ProjectImpl != null)
            {
                ProjectImpl.Save();
            }
        }
    }
}
