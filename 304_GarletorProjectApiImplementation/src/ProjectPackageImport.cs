/*
 * Imports a project package as a new project of the provider. Execute unpacks the package into a
 * temporary folder and checks that it holds a project package whose project the provider does not
 * already list. It then fills the import record with the package's id, comment, tasks and files,
 * copies the unpacked files into the project folder, and writes the package's project as an
 * imported project file, which it lists with the provider. The record is appended to that
 * project's package operations, and OnFinished saves the project when Execute got as far as making
 * it.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using Garletor.ProjectApi.Implementation.Repositories;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// Opens a project package as a project of the provider: the package's project and files go
    /// into the project's folder (the proposed one, or one in the provider's projects folder named
    /// after the project), the project is marked imported and keeps the record of the import.
    /// </summary>
    public class ProjectPackageImport : PackageOperation, IProjectPackageImport
    {
        /// <summary>
        /// Built once for the Xml.Project type and shared by every import, since building an
        /// XmlSerializer is costly.
        /// </summary>
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(Xml.Project));

        private readonly ProjectsProvider _projectsProvider;
        private readonly string _proposedProjectFolder;

        /// <summary>
        /// Starts a fresh record with a new id and NotStarted status, named after the package file
        /// without its extension, and with no project yet; the project is set only when Execute
        /// finishes.
        /// </summary>
        internal ProjectPackageImport(ProjectsProvider projectsProvider, string packageFilePath, string proposedProjectFolder)
            : base(null, new Xml.ProjectPackageImport
            {
                Guid = Guid.NewGuid(),
                Path = packageFilePath,
                PackageName = Path.GetFileNameWithoutExtension(packageFilePath),
                Status = Xml.PackageStatus.NotStarted
            })
        {
            Util.CheckArgumentNotNull("packageFilePath", packageFilePath);
            _projectsProvider = projectsProvider;
            _proposedProjectFolder = proposedProjectFolder;
        }

        /// <summary>
        /// The record of an import the project keeps.
        /// </summary>
        internal ProjectPackageImport(Project project, Xml.ProjectPackageImport xml) : base(project, xml)
        {
            // A stored record has no proposed folder, so that field stays null.
            _projectsProvider = project.ProjectsProviderImpl;
        }

        public string ProposedProjectFolder
        {
            get { return _proposedProjectFolder; }
        }

        private Xml.ProjectPackageImport XmlImport
        {
            get { return (Xml.ProjectPackageImport)XmlOperation; }
        }

        public override bool PackageExists
        {
            // False when the record has no path, as well as when the file is missing.
            get { return XmlImport.Path != null && File.Exists(XmlImport.Path); }
        }

        protected override void Execute()
        {
            ReportProgress(0, string.Format(StringResources.PackageImport_Reading, Name));
            // The provider tracks this folder and deletes it in ClearLocalTemporaryFiles, not
            // here.
            string extracted = _projectsProvider.CreateTemporaryFolder();
            string packageProjectFilePath = PackageArchive.Extract(XmlImport.Path, extracted);
            ProjectRepository packageRepository = new ProjectRepository(packageProjectFilePath, _projectsProvider.PathUtil);
            packageRepository.Load();
            Xml.PackageProject packageXml = packageRepository.XmlProject as Xml.PackageProject;
            // Refuses both a file whose project is not a package project and a return package.
            if (packageXml == null || packageXml.PackageType != Xml.PackageType.ProjectPackage)
            {
                throw new ProjectApiException(string.Format(ErrorMessages.Package_NotAProjectPackage, XmlImport.Path));
            }
            // Checked before any file is copied, so a duplicate leaves the target folder
            // untouched.
            if (_projectsProvider.GetProject(packageXml.Guid) != null)
            {
                throw new ProjectApiException(string.Format(ErrorMessages.Project_AlreadyInList, packageXml.GeneralProjectInfo.Name));
            }
            XmlImport.PackageGuid = packageXml.PackageGuid;
            XmlImport.Comment = packageXml.Comment;
            XmlImport.Tasks.AddRange(packageXml.PackageTasks.Select(t => new Xml.TaskRef { TaskGuid = t.TaskGuid }));
            // Records only the files of manual tasks the package lists; for example, with manual
            // tasks A and B and only A listed, A's files f1 and f2 are recorded and B's are not.
            XmlImport.Files.AddRange(packageXml.Tasks.Items.OfType<Xml.ManualTask>()
                .Where(t => packageXml.PackageTasks.Any(r => r.TaskGuid == t.Guid))
                .SelectMany(t => t.Files).Select(f => new Xml.TaskFileRef { TaskFileGuid = f.Guid }));

            string name = packageXml.GeneralProjectInfo.Name;
            // A null or empty proposed folder falls back to the provider's projects folder plus
            // the project name.
            string projectFolder = string.IsNullOrEmpty(_proposedProjectFolder) ? _projectsProvider.GetDefaultProjectFolder(name) : _proposedProjectFolder;
            // Throws unless the folder is empty or does not exist.
            _projectsProvider.CheckProjectFolder(projectFolder);
            ReportProgress(10, string.Format(StringResources.PackageImport_CopyingFiles, projectFolder));
            string root = Path.GetDirectoryName(packageProjectFilePath);
            // Skips the package's own project file, compared case-insensitively, because Execute
            // writes that file as a regular project below.
            foreach (string file in Directory.GetFiles(root, "*", SearchOption.AllDirectories).Where(f => !string.Equals(f, packageProjectFilePath, StringComparison.OrdinalIgnoreCase)))
            {
                if (CancelRequested)
                {
                    // Returns before the project file is written, so ProjectImpl stays null and
                    // OnFinished saves nothing.
                    return;
                }
                // Keeps the layout under the root: with root "C:\tmp\x" and file
                // "C:\tmp\x\de-DE\a.xml", the substring "\de-DE\a.xml" is trimmed to "de-DE\a.xml"
                // and placed in the project folder.
                Util.CopyFile(file, Path.Combine(projectFolder, file.Substring(root.Length).TrimStart(Path.DirectorySeparatorChar)));
            }

            // Property values are assigned rather than cloned, so reference-typed parts are the
            // same objects in both XML trees.
            Xml.Project projectXml = ToProject(packageXml);
            projectXml.GeneralProjectInfo.IsImported = true;
            foreach (Xml.LanguageFile languageFile in projectXml.ProjectFiles.SelectMany(p => p.LanguageFiles))
            {
                // Each language file takes its own UtcNow reading, so the times can differ
                // slightly.
                languageFile.LastProjectPackageImportedAt = DateTime.UtcNow;
                languageFile.LastProjectPackageImportedAtSpecified = true;
                languageFile.CurrentProjectPackageGuid = packageXml.PackageGuid;
            }
            string projectFilePath = Path.Combine(projectFolder, name + FileTypes.ProjectFileExtension);
            // The result is a plain Xml.Project, so the file is written as a project and not as a
            // package.
            ProjectXmlFile.Save(projectFilePath, Serializer, projectXml);
            // Lists the project and writes the projects file; if the file was already listed, the
            // listed project is returned.
            ProjectImpl = (Project)_projectsProvider.ImportProject(projectFilePath);
            ((ProjectRepository)ProjectImpl.ProjectRepository).XmlProject.PackageOperations.ProjectPackageImportOperations.Add(XmlImport);
        }

        /// <summary>
        /// Writes the imported project with the record of the import.
        /// </summary>
        protected override void OnFinished()
        {
            // Null when Execute returned on cancellation or failed before the project was listed.
            if (ProjectImpl != null)
            {
                ProjectImpl.Save();
            }
        }

        /// <summary>
        /// The package's project as a project of its own: every value of the project file, without
        /// what only a package has.
        /// </summary>
        internal static Xml.Project ToProject(Xml.PackageProject packageProject)
        {
            Xml.Project project = new Xml.Project();
            // Only properties declared on Xml.Project, and only those that can be both read and
            // written, are copied, so properties that Xml.PackageProject adds are left out.
            foreach (PropertyInfo property in typeof(Xml.Project).GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanRead && p.CanWrite))
            {
                property.SetValue(project, property.GetValue(packageProject));
            }
            return project;
        }
    }
}
