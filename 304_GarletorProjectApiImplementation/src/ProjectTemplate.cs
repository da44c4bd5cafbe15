using System;
using System.IO;
using Garletor.Core.Settings;
using Garletor.ProjectApi.Implementation.Repositories;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// A project template: the configuration new projects start from, kept in a template file.
    /// </summary>
    public class ProjectTemplate : ProjectConfiguration, IProjectTemplate
    {
        internal const string CloudProjectOrigin = "LC project";

        private readonly ProjectTemplateRepository _repository;
        private readonly Xml.ProjectTemplateListItem _listItem;

        internal ProjectTemplate(ProjectsProvider projectsProvider, ProjectTemplateRepository repository, Xml.ProjectTemplateListItem listItem)
            : base(projectsProvider)
        {
            _repository = repository;
            _listItem = listItem;
        }

        internal override ConfigurationRepository Repository
        {
            get
            {
                if (!_repository.IsInitialized)
                {
                    _repository.Load(_listItem.ProjectTemplateFilePath, null);
                }
                return _repository;
            }
        }

        internal ProjectTemplateRepository TemplateRepository
        {
            get
            {
                return (ProjectTemplateRepository)Repository;
            }
        }

        internal Xml.ProjectTemplateListItem ListItem
        {
            get { return _listItem; }
        }

        /// <summary>
        /// Paths in a template are relative to the template file's folder.
        /// </summary>
        internal override string BaseFolder
        {
            get { return Path.GetDirectoryName(Path.GetFullPath(_listItem.ProjectTemplateFilePath)); }
        }

        public Guid Guid
        {
            get { return _listItem.Guid; }
        }

        public string Name
        {
            get { return Info.Name; }
            set
            {
                Info.Name = value;
                OnPropertyChanged("Name");
            }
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

        public string FilePath
        {
            get { return _listItem.ProjectTemplateFilePath; }
        }

        public string ProjectTemplateFilePath
        {
            get { return _listItem.ProjectTemplateFilePath; }
        }

        /// <summary>
        /// The folder new projects made from the template are put in by default.
        /// </summary>
        public string ProjectLocation
        {
            get { return Settings.GetSettingsGroup("ProjectTemplateSettings").GetSetting<string>("ProjectLocation").Value; }
            set
            {
                Settings.GetSettingsGroup("ProjectTemplateSettings").GetSetting<string>("ProjectLocation").Value = value;
                OnPropertyChanged("ProjectLocation");
            }
        }

        private Xml.GeneralProjectTemplateInfo Info
        {
            get { return TemplateRepository.XmlTemplate.GeneralProjectTemplateInfo; }
        }

        public void Save()
        {
            WriteBack();
            _listItem.ProjectTemplateInfo = Info;
            TemplateRepository.Save(_listItem.ProjectTemplateFilePath);
            ProjectsProviderImpl.Save();
        }

        /// <summary>
        /// Writes the template to another file, which becomes the template's file.
        /// </summary>
        public void SaveAs(string projectTemplateFilePath)
        {
            _listItem.ProjectTemplateFilePath = projectTemplateFilePath;
            Save();
        }

        /// <summary>
        /// Removes the template from its provider and deletes its file.
        /// </summary>
        public void Delete()
        {
            ProjectsProviderImpl.RemoveProjectTemplate(this);
            if (File.Exists(_listItem.ProjectTemplateFilePath))
            {
                File.Delete(_listItem.ProjectTemplateFilePath);
            }
        }

        /// <summary>
        /// Checks the resources the template refers to.
        /// </summary>
        public void Check()
        {
            VerifyExternalResources();
        }

        /// <summary>
        /// Takes over the configuration of a project.
        /// </summary>
        public void UpdateFromProject(IProject p)
        {
            Project project = (Project)p;
            project.WriteBack();
            TemplateRepository.UpdateFromProject(project, project.Repository);
            TemplateRepository.UpdateCascadeItems(project.PathManager);
            TemplateRepository.UpdateTermbasePaths(project);
            DiscardCachedObjects();
            OnPropertyChanged("Configuration");
        }

        public bool IsCloudTemplate()
        {
            return TemplateRepository.IsCloudTemplate(this);
        }

        /// <summary>
        /// A template taken from a project server is marked so in its settings (the template manager's import from
        /// a server sets it).
        /// </summary>
        public bool IsGSTemplate()
        {
            return Settings.GetSettingsGroup<Garletor.ProjectApi.Settings.ProjectTemplateSettings>().IsServerTemplate.Value;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
