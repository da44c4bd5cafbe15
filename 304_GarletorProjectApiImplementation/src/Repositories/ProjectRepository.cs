using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Garletor.Core.Globalization;
using Garletor.ProjectApi.Implementation.Interfaces;

namespace Garletor.ProjectApi.Implementation.Repositories
{
    /// <summary>
    /// Keeps a local project in its project file: the configuration it shares with templates,
    /// and its general information, files and tasks.
    /// </summary>
    public class ProjectRepository : ConfigurationRepository, IProjectRepository
    {
        internal const string CurrentVersion = "4.0.0.0";

        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(Xml.Project));

        private Xml.Project _xmlProject;

        public ProjectRepository(string projectFilePath, IProjectPathUtil pathUtil) : base(pathUtil)
        {
            ProjectFilePath = projectFilePath;
        }

        public string ProjectFilePath { get; private set; }

        internal Xml.Project XmlProject
        {
            get
            {
                if (_xmlProject == null)
                {
                    Load();
                }
                return _xmlProject;
            }
        }

        /// <summary>
        /// The configuration is the project's XML, read from the file when first needed.
        /// </summary>
        protected override Xml.ProjectConfiguration XmlConfiguration
        {
            get { return XmlProject; }
        }

        /// <summary>
        /// The project's source language code.
        /// </summary>
        internal string SourceLanguage
        {
            get { return XmlProject.SourceLanguageCode; }
            set { XmlProject.SourceLanguageCode = value; }
        }

        internal bool IsLoaded
        {
            get { return _xmlProject != null; }
        }

        /// <summary>
        /// A listed project whose file is gone, which holds only what the projects list holds of it.
        /// </summary>
        internal bool IsFileGone { get; set; }

        /// <summary>
        /// Starts a new project file in memory.
        /// </summary>
        internal virtual void Create(string name, Language sourceLanguage, string createdBy)
        {
            Xml.Project xml = new Xml.Project
            {
                Guid = Guid.NewGuid(),
                Version = CurrentVersion,
                SourceLanguageCode = sourceLanguage.IsoAbbreviation,
                GeneralProjectInfo = new Xml.GeneralProjectInfo
                {
                    Name = name,
                    CreatedAt = DateTime.UtcNow,
                    CreatedBy = createdBy,
                    Status = Xml.ProjectStatus.Pending
                },
                Tasks = new Xml.ProjectTasks(),
                PackageOperations = new Xml.PackageOperations()
            };
            SetXml(xml);
        }

        /// <summary>
        /// Reads the project file.
        /// </summary>
        internal void Load()
        {
            if (!File.Exists(ProjectFilePath))
            {
                throw new ProjectApiException(string.Format(ErrorMessages.Project_FileNotFound, ProjectFilePath));
            }
            SetXml(ProjectXmlFile.Load<Xml.Project>(ProjectFilePath, Serializer));
        }

        /// <summary>
        /// Forgets what was read, so the file is read again when next needed; a project whose file is gone keeps what
        /// the list held of it.
        /// </summary>
        internal void Unload()
        {
            _xmlProject = IsFileGone ? _xmlProject : null;
            DiscardData();
        }

        public void Save()
        {
            SettingsBundles.Save();
            ProjectXmlFile.Save(ProjectFilePath, Serializer, XmlProject);
        }

        /// <summary>
        /// Moves the project file to another path, as when a project is renamed.
        /// </summary>
        internal void ChangeProjectFilePath(string projectFilePath)
        {
            ProjectFilePath = projectFilePath;
        }

        internal void SetXml(Xml.Project xml)
        {
            if (xml.Tasks == null)
            {
                xml.Tasks = new Xml.ProjectTasks();
            }
            if (xml.PackageOperations == null)
            {
                xml.PackageOperations = new Xml.PackageOperations();
            }
            if (xml.GeneralProjectInfo == null)
            {
                xml.GeneralProjectInfo = new Xml.GeneralProjectInfo();
            }
            _xmlProject = xml;
            XmlConfiguration = xml;
        }

        /// <summary>
        /// The native file is copied beside the file's first version (the bilingual file) and becomes version 1; the
        /// versions after it are numbered on.
        /// </summary>
        public void AddNativeFileVersionForSourceFile(IProject project, ITranslatableFile translatableFile, string nativeFilePath)
        {
            Project projectImpl = (Project)project;
            Xml.LanguageFile xmlLanguageFile = XmlProject.ProjectFiles.SelectMany(p => p.LanguageFiles).First(l => l.Guid == translatableFile.Guid);
            string firstVersionPath = translatableFile.Revisions.First().LocalFilePath;
            string targetPath = Path.Combine(Path.GetDirectoryName(firstVersionPath), Path.GetFileName(nativeFilePath));
            if (!string.Equals(Path.GetFullPath(targetPath), Path.GetFullPath(nativeFilePath), StringComparison.OrdinalIgnoreCase))
            {
                Util.CopyFile(nativeFilePath, targetPath);
            }
            foreach (Xml.FileVersion version in xmlLanguageFile.FileVersions)
            {
                version.VersionNumber++;
            }
            xmlLanguageFile.FileVersions.Insert(0, new Xml.FileVersion
            {
                Guid = Guid.NewGuid(),
                VersionNumber = 1,
                FileName = Path.GetFileName(targetPath),
                PhysicalPath = projectImpl.MakeRelativePath(targetPath),
                Size = new FileInfo(targetPath).Length,
                CreatedAt = DateTime.UtcNow,
                CreatedBy = projectImpl.CurrentUserId,
                FileTimeStamp = File.GetLastWriteTimeUtc(targetPath)
            });
        }

        internal Xml.ProjectFile GetXmlProjectFile(Guid projectFileGuid)
        {
            return XmlProject.ProjectFiles.FirstOrDefault(p => p.Guid == projectFileGuid);
        }

        internal void AddProjectFile(Xml.ProjectFile xmlProjectFile)
        {
            XmlProject.ProjectFiles.Add(xmlProjectFile);
        }

        internal LanguageFile AddProjectFile(Project project, Guid projectFileGuid, Xml.LanguageFile xmlLanguageFile)
        {
            Xml.ProjectFile xmlProjectFile = GetXmlProjectFile(projectFileGuid);
            xmlProjectFile.LanguageFiles.Add(xmlLanguageFile);
            return project.CreateFileObject(xmlProjectFile, xmlLanguageFile);
        }

        internal IProjectFile GetProjectFile(Project project, Guid languageFileGuid)
        {
            return project.GetProjectFile(languageFileGuid);
        }

        internal IProjectFile GetProjectFile(Project project, string path, string name, Language language)
        {
            return project.GetProjectFiles(language).FirstOrDefault(f =>
                string.Equals(PathUtil.NormalizeFolder(Path.Combine(project.LocalDataFolder, f.PathInProject)), PathUtil.NormalizeFolder(Path.Combine(project.LocalDataFolder, path)), StringComparison.OrdinalIgnoreCase)
                && string.Equals(f.Filename, name, StringComparison.OrdinalIgnoreCase));
        }
    }
}
